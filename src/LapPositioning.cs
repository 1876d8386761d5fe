using UnityEngine;

/// <summary>
/// Holds no state or behaviour, so attaching it changes nothing in a scene.
/// </summary>
public class LapPositioning : MonoBehaviour 
{
	// Use this for initialization
	void  Start()
	{	
	}
	// Update is called once per frame
	void  Update(){
	
	}
}
