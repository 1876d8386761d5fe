using UnityEngine;

/// <summary>
/// Sits beside GameManager. It counts the checkpoints each car passes, ranks the player among the
/// cars and ends the race when the player has driven all the laps.
/// </summary>
public class PositionManager : MonoBehaviour 
{
	/// <summary>
	/// The track's points in driving order. The cars start at checkpoints[0], the start/finish line.
	/// </summary>
	public Transform [] checkpoints;
	public float reachDistance=10;
	Communicator stats;
	GameObject [] racers;
	int [] passed;
	int playerPosition=1;

	void  Start()
	{
		stats=Communicator.GetInstance();
		GameManager manager=GetComponent<GameManager>();
		// The player's car comes first, then the AI cars.
		racers=new GameObject[manager.aiCars.Length+1];
		racers[0]=manager.cars[PlayerPrefs.GetInt("SelectedCar",0)];
		manager.aiCars.CopyTo(racers,1);
		passed=new int[racers.Length];
	}

	void  Update()
	{
		if(stats.gameState==3)
		{
			return;
		}

		for(int i=0;i<racers.Length;i++)
		{
			if(DistanceToNext(i)<reachDistance)
			{
				passed[i]++;
			}
		}

		// A car is ahead with more checkpoints passed, or as many and nearer to its next one.
		playerPosition=1;
		float playerDistance=DistanceToNext(0);
		for(int i=1;i<racers.Length;i++)
		{
			if(passed[i]>passed[0] || (passed[i]==passed[0] && DistanceToNext(i)<playerDistance))
			{
				playerPosition++;
			}
		}
		stats.currentPositionInList=playerPosition;
		stats.currentPositionRunTime=playerPosition.ToString();

		// Each return to checkpoints[0] completes a lap.
		int lapsDone=passed[0]/checkpoints.Length;
		stats.currentLap=Mathf.Min(lapsDone+1,stats.totalLaps);
		if(lapsDone>=stats.totalLaps)
		{
			stats.timeTaken=Time.timeSinceLevelLoad-stats.startTime;
			stats.gameState=3;
		}
	}

	float DistanceToNext(int racer)
	{
		return Vector3.Distance(racers[racer].transform.position,checkpoints[(passed[racer]+1)%checkpoints.Length].position);
	}

	public int GetPlayerPosition()
	{
		return playerPosition;
	}
}
