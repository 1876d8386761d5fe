// Plays the engine's part: the start of the game on the stand-ins in stubs/. It builds each level in
// code from the game's own scripts, plays its frames and prints what a player would see.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Arguments: the player's speed (default 30, which wins; below 25 loses) and the selected car
	/// (default 0, else 1).
	/// </summary>
	public static void Main(string[] args)
	{
		float playerSpeed=args.Length>0 ? float.Parse(args[0],CultureInfo.InvariantCulture) : 30;
		PlayerPrefs.SetInt("SelectedCar",args.Length>1 ? int.Parse(args[1]) : 0);

		Application.LoadLevel(1);
		Console.WriteLine("Showroom: a finger drags the cars sideways and lifts");
		GameObject cars=new GameObject("Cars");
		cars.AddComponent<CameraTouchMovementScript>().cars=cars;
		float angle;
		Finger(TouchPhase.Began,100);
		for(int x=120;x<=160;x+=20)
		{
			Finger(TouchPhase.Moved,x);
			Console.WriteLine("  cars at "+cars.transform.eulerAngles.y.ToString("0.00")+" degrees");
		}
		Finger(TouchPhase.Ended,160);
		Input.touches=new Touch[0];
		do
		{
			angle=cars.transform.eulerAngles.y;
			Engine.Frame(RaceLevel.FrameSeconds);
			Console.WriteLine("  coasting: "+cars.transform.eulerAngles.y.ToString("0.00")+" degrees");
		}
		while(cars.transform.eulerAngles.y!=angle);

		AdsObject();
		RaceLevel race=new RaceLevel(2,playerSpeed);
		GameManager manager=race.manager;
		Console.WriteLine("Race in level "+Application.loadedLevel);
		for(int second=1;!manager.secondaryCanvas.activeSelf && second<=600;second++)
		{
			race.Play(1);
			Console.WriteLine("  "+(GameObject.Find("GO")!=null ? "GO" : "get ready")+" | "+manager.laps.text+" | "+manager.timeRunning.text+" | place "+manager.positionText.text+" | points "+manager.PointsText.text);
			if(second==5)
			{
				manager.Pause();
				race.Play(1);
				Console.WriteLine("  paused with the pause menu "+(manager.pauseMenu.activeSelf ? "shown" : "hidden")+", level time stays "+Time.timeSinceLevelLoad.ToString("0.0")+" s");
				manager.Resume();
			}
		}
		Console.WriteLine("Result: "+manager.timeTaken.text+" | "+manager.position.text);
		Console.WriteLine("Points "+PlayerPrefs.GetInt("scores")+", CompletedLevels "+PlayerPrefs.GetInt("CompletedLevels"));
		if(manager.NextlevelButton.activeSelf)
		{
			manager.NextLevelPressed();
		}
		else
		{
			manager.RestartPressed();
		}
		Console.WriteLine("Loaded level "+Application.loadedLevel);
	}

	/// <summary>
	/// The ads object, as the first scene holds it. It stays through later level loads.
	/// </summary>
	public static GameObject AdsObject()
	{
		GameObject ads=new GameObject("Ads"){tag="adsObject"};
		ads.AddComponent<GoogleMobileAdsDemoScript>();
		return ads;
	}

	/// <summary>
	/// Plays one frame with one finger on the screen at (x, 300).
	/// </summary>
	public static void Finger(TouchPhase phase,float x)
	{
		Input.touches=new[]{new Touch{phase=phase,position=new Vector2(x,300)}};
		Engine.Frame(RaceLevel.FrameSeconds);
	}
}
