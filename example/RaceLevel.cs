// Plays the engine's part: builds a race level in code from the game's own scripts, as its scene
// would hold them, and drives every car that has control round the track.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// GameManager and PositionManager with checkpoints round a round track, two selectable player cars,
/// two AI cars, the HUD, the canvases and a countdown that hands over to "GO".
/// </summary>
public class RaceLevel
{
	public const float Radius=50;
	public const float FrameSeconds=0.1f;
	public readonly GameManager manager;
	readonly GameObject [] racers;
	readonly float [] speeds;
	readonly float [] travelled;

	/// <summary>
	/// Loads the level and builds it. The player's cars drive at playerSpeed, the AI cars at 25 and 20.
	/// </summary>
	public RaceLevel(int level,float playerSpeed)
	{
		Application.LoadLevel(level);
		GameObject managerObject=new GameObject("GameManager");
		manager=managerObject.AddComponent<GameManager>();
		PositionManager positions=managerObject.AddComponent<PositionManager>();
		positions.checkpoints=new Transform[8];
		for(int i=0;i<positions.checkpoints.Length;i++)
		{
			positions.checkpoints[i]=new GameObject("Checkpoint "+i).transform;
			positions.checkpoints[i].position=PointAt(i*2*MathF.PI*Radius/positions.checkpoints.Length);
		}
		manager.numberOfLaps=2;
		manager.cars=new[]{Car("Player car 0",true),Car("Player car 1",true)};
		manager.aiCars=new[]{Car("AI car 0",false),Car("AI car 1",false)};
		manager.numberOFCarsend=manager.aiCars.Length+1;
		manager.controlsCanvas=new GameObject("Controls canvas");
		manager.secondaryCanvas=Hidden("Result canvas");
		manager.NextlevelButton=Hidden("Next level button");
		manager.pauseMenu=Hidden("Pause menu");
		manager.position=Label("Position");
		manager.timeTaken=Label("Time taken");
		manager.laps=Label("Laps");
		manager.timeRunning=Label("Time running");
		manager.positionText=Label("Place");
		manager.PointsText=Label("Points");
		manager.pointsinGame=Label("Points in game");
		DisableAndEnable countdown=new GameObject("Countdown").AddComponent<DisableAndEnable>();
		countdown.delay=3;
		countdown.nextObject=Hidden("GO");
		racers=new[]{manager.cars[0],manager.cars[1],manager.aiCars[0],manager.aiCars[1]};
		speeds=new[]{playerSpeed,playerSpeed,25,20};
		travelled=new float[racers.Length];
	}

	/// <summary>
	/// Plays frames for that many seconds. Before each frame, every car that has control moves on.
	/// </summary>
	public void Play(float seconds)
	{
		for(int frame=0;frame<MathF.Round(seconds/FrameSeconds);frame++)
		{
			for(int i=0;i<racers.Length;i++)
			{
				if(racers[i].GetComponent<RCCCarControllerV2>().canControl)
				{
					travelled[i]+=speeds[i]*FrameSeconds*Time.timeScale;
					racers[i].transform.position=PointAt(travelled[i]);
				}
			}
			Engine.Frame(FrameSeconds);
		}
	}

	static Vector3 PointAt(float distance)
	{
		return new Vector3(Radius*MathF.Cos(distance/Radius),0,Radius*MathF.Sin(distance/Radius));
	}

	/// <summary>
	/// A car at the start line. Player cars wait switched off until GameManager turns on the selected one.
	/// </summary>
	static GameObject Car(string name,bool player)
	{
		GameObject car=new GameObject(name);
		car.transform.position=PointAt(0);
		car.AddComponent<RCCCarControllerV2>();
		if(player)
		{
			car.AddComponent<DeadZonePlayer>();
			car.SetActive(false);
		}
		return car;
	}

	static GameObject Hidden(string name)
	{
		GameObject hidden=new GameObject(name);
		hidden.SetActive(false);
		return hidden;
	}

	static Text Label(string name)
	{
		return new GameObject(name).AddComponent<Text>();
	}
}
