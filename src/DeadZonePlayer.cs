using UnityEngine;

public class DeadZonePlayer : MonoBehaviour 
{
	Communicator stats;	
	
	// Use this for initialization
	void  Start() 
	{
		stats=Communicator.GetInstance();
	}
	
	// Update is called once per frame
	void  Update(){
	
	}
	
	/// <summary>
	/// A DeadZone hit sets gameState 3, the value GameManager treats as the race being over.
	/// </summary>
	public void  OnCollisionEnter ( Collision other  ){
		if (other.collider.tag == "DeadZone"){
			stats.gameState=3;
			}
		}
}
