using UnityEngine;

/// <summary>
/// Spins the showroom cars about the world Y axis as a finger drags sideways. After the finger
/// lifts, the spin keeps going and slows down.
/// </summary>
public class CameraTouchMovementScript : MonoBehaviour 
{
	public float speed=0.1f;
	public Vector2 lastPoint;
	public GameObject cars;
	bool rotate;
	float offsety;
	float offsetx;

	// Use this for initialization
	void Start () 
	{		
	}
	// Update is called once per frame
	void Update ()
	{
		if(rotate)
		{
			cars.transform.Rotate(0,offsety*-speed,0,Space.World);
			
			// Each frame keeps 90% of the speed. Starting from 0.1, it falls below the 0.01 cutoff
			// after 22 frames (0.1 × 0.9^22 ≈ 0.0098).
			speed=Mathf.Lerp(speed,0,0.1f);
			if(speed<0.01)
			{
				rotate=false;
			}
		}
		
		if(Input.touches.Length>0)
		{
			// Any touch stops the coasting and resets the speed, so a drag always turns 0.1 degree
			// per pixel.
			rotate=false;
			speed=0.1f;
			if(Input.touches[0].phase==TouchPhase.Began)
			{
				lastPoint=Input.touches[0].position;
				offsety=0;
			}
			else if(Input.touches[0].phase==TouchPhase.Moved)
			{
				offsety=Input.touches[0].position.x-lastPoint.x;
				offsetx=Input.touches[0].position.y-lastPoint.y;				

				cars.transform.Rotate(0,offsety*-speed,0,Space.World);				
				lastPoint=Input.touches[0].position;
			}
			else if(Input.touches[0].phase==TouchPhase.Ended)
			{
				lastPoint=Input.touches[0].position;
				// offsety holds the last Moved delta of this touch (0 for a tap), so the coast
				// carries on in the direction of the drag.
				rotate=true;
			}
		}
	}
}
