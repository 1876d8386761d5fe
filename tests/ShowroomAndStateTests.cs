/*
 * Checks the showroom's touch turning of the cars and their coasting, the Communicator singleton's
 * lifetime and defaults, and DisableAndEnable's hand-over to its next object.
 */
using UnityEngine;
using Xunit;

public class ShowroomAndStateTests : LevelTest
{
	[Fact]
	public void ADragTurnsTheCarsThenTheyCoastToAStopAndATouchStopsThem()
	{
		GameObject cars=new GameObject("Cars");
		cars.AddComponent<CameraTouchMovementScript>().cars=cars;
		Program.Finger(TouchPhase.Began,100);
		Program.Finger(TouchPhase.Moved,130);
		// A 30-pixel drag to the right turns the cars back 3 degrees, which Transform.Rotate wraps
		// from -3 into 357.
		Assert.Equal(357,cars.transform.eulerAngles.y,3);
		Program.Finger(TouchPhase.Ended,130);
		Input.touches=new Touch[0];
		Engine.Frame(0.1f);
		// The first frame without a finger keeps turning by the last step of 3 degrees.
		Assert.Equal(354,cars.transform.eulerAngles.y,3);
		for(int frame=1;frame<22;frame++)
		{
			Engine.Frame(0.1f);
		}
		float stopped=cars.transform.eulerAngles.y;
		Engine.Frame(0.1f);
		// Each coasting step is 0.9 of the one before: 3, 2.7, 2.43 and so on, so 22 steps sum to
		// 30*(1-0.9^22), about 27.0 degrees, and the cars stop near 330 and turn no further.
		Assert.Equal(357-30*(1-System.MathF.Pow(0.9f,22)),stopped,2);
		Assert.Equal(stopped,cars.transform.eulerAngles.y);

		// A touch that begins and ends at one point gives no drag, so no turn starts.
		Program.Finger(TouchPhase.Began,100);
		Program.Finger(TouchPhase.Ended,100);
		Program.Finger(TouchPhase.Stationary,100);
		Input.touches=new Touch[0];
		Engine.Frame(0.1f);
		Assert.Equal(stopped,cars.transform.eulerAngles.y,3);
	}

	[Fact]
	public void TheSharedStateLastsUntilItIsDestroyed()
	{
		Communicator stats=Communicator.GetInstance();
		stats.gameState=3;
		stats.totalLaps=5;
		Assert.Same(stats,Communicator.GetInstance());
		stats.DestroyInstance();
		Communicator fresh=Communicator.GetInstance();
		Assert.NotSame(stats,fresh);
		// A fresh instance starts at gameState 0, totalLaps 1 and currentLap 1.
		Assert.Equal((0,1,1),(fresh.gameState,fresh.totalLaps,fresh.currentLap));
	}

	[Fact]
	public void DisableAndEnableHandsOverAfterItsDelay()
	{
		// Level time is 2 s before the countdown is built; the hand-over is then expected after
		// level time 3.0 and by 3.2.
		Engine.Frame(2);
		GameObject go=new GameObject("GO");
		go.SetActive(false);
		DisableAndEnable countdown=new GameObject("Countdown").AddComponent<DisableAndEnable>();
		countdown.nextObject=go;
		DisableAndEnable alone=new GameObject("Alone").AddComponent<DisableAndEnable>();
		Engine.Frame(0.1f);
		Engine.Frame(0.9f);
		Assert.True(countdown.gameObject.activeSelf);
		Assert.False(go.activeSelf);
		Engine.Frame(0.2f);
		Assert.True(go.activeSelf);
		Assert.False(countdown.gameObject.activeSelf);
		// With no nextObject set, it still switches itself off.
		Assert.False(alone.gameObject.activeSelf);
	}
}
