/*
 * Runs one race scene. Start copies the saved car and control choices from PlayerPrefs into the
 * shared Communicator, activates the chosen car and caches ads. Each Update refreshes the HUD and
 * starts the race three seconds after the level loads. It also handles the finish once, when
 * gameState reaches 3: it writes the results, adds points, records level progress and shows an ad.
 * Every button that loads a scene first clears the Communicator, so the next scene starts from
 * default values.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour 
{
	public GameObject music;
	Communicator stats;
	public GameObject [] cars;
	public bool isEngineOn=false;
	public GameObject [] aiCars;
	public GameObject NextlevelButton;
	public int numberOFCarsend;
	public int numberOfLaps=1;
	public GameObject controlsCanvas;
	public GameObject secondaryCanvas;
	public Text position;
	public Text timeTaken;
	bool positionWritten;
	public Text laps;
	public Text timeRunning;
	public GameObject pauseMenu;
	public GameObject admobObject;

	public Text positionText;

	public static int points;
	public Text PointsText;
	public Text pointsinGame;

	void  Start()
	{
		// Points shown in the HUD come from the saved score total, read again here for each scene.
		points = PlayerPrefs.GetInt("scores");
	
		if(admobObject==null)
		{
			admobObject=GameObject.FindGameObjectWithTag("adsObject");
		}

		PlayerPrefs.SetInt("lastloadedLevel",Application.loadedLevel);
		PlayerPrefs.Save();

			stats=Communicator.GetInstance();
			PlayerPrefs.SetInt("last",Application.loadedLevel);
			PlayerPrefs.Save();
		// Stores one less than the length of the cars array, so an array of 5 cars gives 4.
		stats.totalNumberOfCars=cars.Length-1;
		stats.controlSettings=PlayerPrefs.GetInt("ControlSettings",0);
		// SelectedCar, which defaults to 0, must be a valid index into cars, or the array access
		// throws and Start stops here.
		cars[PlayerPrefs.GetInt("SelectedCar",0)].SetActive(true);
		
		stats.totalLaps=numberOfLaps;
		
		controlsCanvas.SetActive(true);

		music=GameObject.Find("Music");

		CacheAllAds();
	}

	void  Update()
	{	
		texttopoint ();

		positionText.text=stats.currentPositionRunTime+"/"+numberOFCarsend;

		// Keeps looking for the ads object each frame until one exists, then caches ads once,
		// because Start may have run before that object was found.
		if(admobObject==null)
		{
			admobObject=GameObject.FindGameObjectWithTag("adsObject");
			if(admobObject!=null)
			{
				CacheAllAds();
			}
		}

		// positionWritten makes this block run once per scene, so points and the ad are given only
		// once even though gameState stays 3.
		if(stats.gameState==3 && positionWritten==false)
		{			
			// Shows minutes and seconds; for example, a timeTaken of 125 gives "2 : 5 : 0".
			timeTaken.text="Time Taken   ::   "+(int)(stats.timeTaken/60)+" : "+(int)(stats.timeTaken%60)+" : 0";
			position.text="Position    ::    "+gameObject.GetComponent<PositionManager>().GetPlayerPosition();

			positionWritten=true;			
			controlsCanvas.SetActive(false);
			laps.gameObject.SetActive(false);
			timeRunning.gameObject.SetActive(false);
			// A currentPositionInList of 0 or 1 counts as a win, which unlocks the next level and
			// adds 1000 points; any other value adds 400.
			if(stats.currentPositionInList<2)
			{
				NextlevelButton.SetActive(true);

				// Reads the total again from PlayerPrefs before adding, so the award builds on the
				// saved value rather than the copy in memory.
				points=PlayerPrefs.GetInt("scores");
				points+=1000;
				PlayerPrefs.SetInt("scores",points);
				PlayerPrefs.Save();
				
				// CompletedLevels only ever rises; finishing scene 4 stores 5 only if the saved
				// value is below 5.
				if(PlayerPrefs.GetInt("CompletedLevels")<Application.loadedLevel+1)
				{
					PlayerPrefs.SetInt("CompletedLevels",Application.loadedLevel+1);
				}

				PlayerPrefs.Save();
				ShowLevelCompleteAd();
			}
			else
			{
				ShowLevelFailedAd();
				
				points=PlayerPrefs.GetInt("scores");
				points+=400;
				PlayerPrefs.SetInt("scores",points);
				PlayerPrefs.Save();
			}			

			secondaryCanvas.SetActive(true);

		}

		// isEngineOn is true only after StartRace, so the lap and time text stay unchanged during
		// the countdown.
		if(isEngineOn==true)
		{
			laps.text="LAPS : "+stats.currentLap+"/"+stats.totalLaps;
			timeRunning.text="Time : "+(int)((Time.timeSinceLevelLoad-stats.startTime)/60)+"/"+(int)((Time.timeSinceLevelLoad-stats.startTime)%60)+"/"+(int)(Time.timeSinceLevelLoad%(int)Time.timeSinceLevelLoad*100);
		}
		
		// Starts the race once, on the first frame after three seconds; setting isEngineOn
		// prevents a second call.
		if(Time.timeSinceLevelLoad>3.0f && isEngineOn==false)
		{
			StartRace();
			isEngineOn=true;
		}
	}
	
	public void  MainMenuPressed()
	{
		stats.DestroyInstance();
		Application.LoadLevel(1);
	}

	public void RestartPressed()
	{
		stats.DestroyInstance();
		Application.LoadLevel(Application.loadedLevel);
	}
	public void NextLevelPressed()
	{
		stats.DestroyInstance();
		Application.LoadLevel(Application.loadedLevel+1);
	}
	
	public void  StartRace()
	{
		// Control is given to the player's car and all AI cars in the same frame, so none of them
		// can move before the others.
		cars[PlayerPrefs.GetInt("SelectedCar",0)].GetComponent<RCCCarControllerV2>().canControl=true;
		
		stats.controlSettings=PlayerPrefs.GetInt("ControlSettings",0);
		
		for(int i=0;i<aiCars.Length;i++)
		{
			aiCars[i].GetComponent<RCCCarControllerV2>().canControl=true;
		}
		// The running time and the lap display measure from this moment, not from the level load.
		stats.startTime=Time.timeSinceLevelLoad;
	} 

	public void Pause()
	{
		admobObject.SendMessage("ShowAdmobInterstitial");
		// A timeScale of 0 freezes movement and Time-based timers until Resume sets it back to 1.
		Time.timeScale=0.0f;
		pauseMenu.SetActive(true);
	}
	public void Resume()
	{
		Time.timeScale=1.0f;
		pauseMenu.SetActive(false);

	}
	public void Restart()
	{
		// timeScale is global and stays set across scene loads, so it is reset here before
		// reloading after a pause.
		Time.timeScale=1.0f;
		stats.DestroyInstance();
		Application.LoadLevel(Application.loadedLevel);
	}
	public void MainMenu()
	{
		Time.timeScale=1.0f;
		stats.DestroyInstance();
		Application.LoadLevel(1);
	}

	/// <summary>
	/// Each method sends a message by name to the ads object. If the object is missing, that call
	/// only looks it up and sends nothing; the retry in Update covers caching.
	/// </summary>
	public void CacheAllAds()
	{
		if(admobObject!=null)
		{
			admobObject.SendMessage("CacheInterstitialNew");
		}
		else
		{
			admobObject=GameObject.FindGameObjectWithTag("adsObject");
		}
	}
	
	public void ShowLevelCompleteAd()
	{
		if(admobObject!=null)
		{
			// The message names here match methods of GoogleMobileAdsDemoScript, which SendMessage
			// can reach even when they are private.
			admobObject.SendMessage("ShowAdsLevelComplete");
		}
		else 
		{
			admobObject=GameObject.FindGameObjectWithTag("adsObject");
		}
	}
	
	public void ShowLevelFailedAd()
	{
		if(admobObject!=null)
		{
			admobObject.SendMessage("ShowAdsGameOver");
		}
		else
		{
			admobObject=GameObject.FindGameObjectWithTag("adsObject");
		}
	}

	void texttopoint()
	{
		PointsText.text = points.ToString ();
		pointsinGame.text = points.ToString ();
	}
}
