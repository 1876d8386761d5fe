// Stand-in for RCCCarControllerV2, the car controller of the Realistic Car Controller asset, which
// can't be had here: only the switch that the race turns on. The host code drives the cars.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public bool canControl;
}
