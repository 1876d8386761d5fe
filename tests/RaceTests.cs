/*
 * Builds race levels with RaceLevel and checks the countdown, the HUD, the win and loss endings
 * with their points and unlocks, the dead-zone ending, each way out of a race, and pausing. The
 * expected timings follow RaceLevel's track: radius 50 gives a lap of about 314 units with eight
 * checkpoints, and the race is two laps.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : LevelTest
{
	[Fact]
	public void TheRaceStartsAtThreeSecondsAndTheHudFollowsIt()
	{
		PlayerPrefs.SetInt("SelectedCar",1);
		PlayerPrefs.SetInt("scores",500);
		RaceLevel race=new RaceLevel(2,30);
		GameManager manager=race.manager;
		// The AI cars plus the selected player car; car 0 stays switched off.
		RCCCarControllerV2[] racing=manager.aiCars.Append(manager.cars[1]).Select(car => car.GetComponent<RCCCarControllerV2>()).ToArray();
		// 2.9 s is 29 frames, just before the 3-second countdown hands over to "GO".
		race.Play(2.9f);
		Assert.True(manager.cars[1].activeSelf);
		Assert.False(manager.cars[0].activeSelf);
		Assert.True(manager.controlsCanvas.activeSelf);
		Assert.Equal(2,PlayerPrefs.GetInt("lastloadedLevel"));
		// No car may move before the countdown ends.
		Assert.DoesNotContain(racing,car => car.canControl);
		race.Play(1.3f);
		Assert.All(racing,car => Assert.True(car.canControl));
		Assert.Equal("LAPS : 1/2",manager.laps.text);
		Assert.StartsWith("Time : 0/1/",manager.timeRunning.text);
		// Place out of numberOFCarsend, which RaceLevel sets to the two AI cars plus the player.
		Assert.Equal("1/3",manager.positionText.text);
		Assert.Equal("500",manager.PointsText.text);
	}

	[Fact]
	public void WinningAddsAThousandPointsAndUnlocksTheNextLevel()
	{
		Program.AdsObject();
		RaceLevel race=new RaceLevel(3,30);
		GameManager manager=race.manager;
		// After 15 s the player, driving 30 units a second from about 3 s, has covered about 360
		// units: past one lap of about 314, short of two, so the HUD shows the second lap and no
		// result yet.
		race.Play(15);
		Assert.Equal("LAPS : 2/2",manager.laps.text);
		Assert.False(manager.secondaryCanvas.activeSelf);
		race.Play(15);
		Assert.Equal("Time Taken   ::   0 : 20 : 0",manager.timeTaken.text);
		Assert.Equal("Position    ::    1",manager.position.text);
		// Reset cleared the stored scores, so the full 1000 comes from this one win.
		Assert.Equal(1000,PlayerPrefs.GetInt("scores"));
		Assert.Equal(4,PlayerPrefs.GetInt("CompletedLevels"));
		Assert.True(manager.NextlevelButton.activeSelf);
		Assert.True(manager.secondaryCanvas.activeSelf);
		Assert.False(manager.controlsCanvas.activeSelf);
		// Banner shows are left out; only the ending's interstitial is expected.
		Assert.Equal(new[]{"Chartboost shows interstitial LevelComplete"},Shown().Where(ad => !ad.Contains("Banner")));
	}

	[Fact]
	public void LosingToAnAiCarAddsFourHundredPointsOnce()
	{
		Program.AdsObject();
		// 22 units a second is slower than the AI car at 25, so that car finishes first.
		RaceLevel race=new RaceLevel(2,22);
		GameManager manager=race.manager;
		race.Play(10);
		Assert.Equal("2/3",manager.positionText.text);
		race.Play(30);
		Assert.Equal("Position    ::    2",manager.position.text);
		Assert.Equal(400,PlayerPrefs.GetInt("scores"));
		Assert.Equal(0,PlayerPrefs.GetInt("CompletedLevels"));
		Assert.False(manager.NextlevelButton.activeSelf);
		Assert.True(manager.secondaryCanvas.activeSelf);
		Assert.Equal(new[]{"Chartboost shows interstitial GameOver"},Shown().Where(ad => !ad.Contains("Banner")));
	}

	[Fact]
	public void ADeadZoneHitEndsTheRaceAndOtherTagsDoNothing()
	{
		RaceLevel race=new RaceLevel(2,30);
		race.Play(5);
		DeadZonePlayer player=race.manager.cars[0].GetComponent<DeadZonePlayer>();
		GameObject wall=new GameObject("Wall"){tag="Wall"};
		// The collision is sent directly; a tag other than "DeadZone" must leave the game running
		// in state 0.
		player.OnCollisionEnter(new Collision{collider=wall.AddComponent<Collider>()});
		race.Play(1);
		Assert.Equal(0,Communicator.GetInstance().gameState);
		Assert.False(race.manager.secondaryCanvas.activeSelf);
		GameObject deadZone=new GameObject("Dead zone"){tag="DeadZone"};
		player.OnCollisionEnter(new Collision{collider=deadZone.AddComponent<Collider>()});
		// The state changes at once, but the result canvas appears only after the next played
		// second.
		Assert.Equal(3,Communicator.GetInstance().gameState);
		race.Play(1);
		Assert.True(race.manager.secondaryCanvas.activeSelf);
		Assert.Equal("Position    ::    1",race.manager.position.text);
		Assert.Equal(1000,PlayerPrefs.GetInt("scores"));
	}

	[Fact]
	public void LeavingTheRaceDropsTheStateAndLoadsItsLevel()
	{
		Program.AdsObject();
		// Each exit with the level it must load; MainMenu and Restart are pressed from the pause
		// menu.
		var exits=new (Action<GameManager> press,int level,bool paused)[]
		{
			(manager => manager.MainMenuPressed(),1,false),
			(manager => manager.RestartPressed(),2,false),
			(manager => manager.NextLevelPressed(),3,false),
			(manager => manager.MainMenu(),1,true),
			(manager => manager.Restart(),2,true),
		};
		foreach(var exit in exits)
		{
			RaceLevel race=new RaceLevel(2,30);
			race.Play(1);
			Communicator stats=Communicator.GetInstance();
			if(exit.paused)
			{
				race.manager.Pause();
			}
			exit.press(race.manager);
			Assert.Equal(exit.level,Application.loadedLevel);
			// A new Communicator shows the old shared state was destroyed, and timeScale must be
			// back to 1 even after a pause.
			Assert.NotSame(stats,Communicator.GetInstance());
			Assert.Equal(1,Time.timeScale);
			Assert.Null(GameObject.Find("GameManager"));
		}
	}

	[Fact]
	public void PauseShowsTheInterstitialAndFreezesTheRaceUntilResume()
	{
		Program.AdsObject();
		RaceLevel race=new RaceLevel(2,30);
		GameManager manager=race.manager;
		race.Play(4);
		Shown();
		manager.Pause();
		Assert.Equal(new[]{"AdMob shows InterstitialAd"},Shown());
		Assert.True(manager.pauseMenu.activeSelf);
		string clock=manager.timeRunning.text;
		// Level time stays at 4 s, which under Engine.Frame means Time.timeScale is 0 while
		// paused; RaceLevel.Play scales each car's step by it too, so the cars stand still.
		race.Play(2);
		Assert.Equal(4,Time.timeSinceLevelLoad,3);
		Assert.Equal(clock,manager.timeRunning.text);
		manager.Resume();
		Assert.False(manager.pauseMenu.activeSelf);
		race.Play(1);
		Assert.Equal(5,Time.timeSinceLevelLoad,3);
	}
}
