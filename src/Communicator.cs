/*
 * Holds race data that several scripts share (settings, vehicle choice, laps, timing, finish order
 * and game state) in one lazily created instance. GameManager reads and writes it, and
 * DeadZonePlayer sets gameState to 3.
 */
using UnityEngine;


public class Communicator
{
	public int controlSettings;

	public int selectedVehicleId;
	public int totalLaps = 1;
	public int gameState;
	public float startTime;
	public float timeTaken;
	public int currentPositionInList;
	public string [] finishList = {"", "", "", "", "", "", "", "", "", "", "","",};
	public string currentPositionRunTime;
	public int totalNumberOfCars;
	public int lastLoadedLevel;
	public int currentLap = 1;

	public static Communicator instance;
	private Communicator()
	{
	}
	/// <summary>
	/// Creates the instance on first call; later calls return that same object until
	/// DestroyInstance clears it.
	/// </summary>
	public static Communicator GetInstance()
	{
		if (instance == null) 
		{
			instance = new Communicator();
		}
		return instance;
	}
	/// <summary>
	/// Clears the static reference, so the next GetInstance builds a new object with every field
	/// back at its initializer, such as totalLaps 1 and currentLap 1.
	/// </summary>
	public void DestroyInstance()
	{
		instance = null;
	}
}
