using UnityEngine;

/// <summary>
/// After delay seconds of level time, turns on nextObject if it is set, then turns itself off.
/// </summary>
public class DisableAndEnable : MonoBehaviour 
{
	float startTime;	
	public float delay=1;
	public GameObject nextObject;
	// Use this for initialization
	void Start () 
	{
		// Start runs only once, so this object turns itself off again on the frame after any later
		// re-activation.
		startTime=Time.timeSinceLevelLoad;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Time.timeSinceLevelLoad>startTime+delay)
		{
			if(nextObject!=null)
			{
				nextObject.SetActive(true);
			}
			gameObject.SetActive(false);
		}	
	}
}
