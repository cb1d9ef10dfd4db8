using UnityEngine;
using Xunit;

public class GameTests : PlayTest
{
	// From the menu into a run, past its countdown.
	void Begin()
	{
		Play.Start(1);
		Run("wait 3", "click Play", "wait 4.5");
	}

	static ObstacleCreationManager Obstacles
	{
		get { return GameObject.Find("/GameManager/LevelManager").GetComponent<ObstacleCreationManager>(); }
	}

	[Fact]
	public void RunStartsAfterItsCountDown()
	{
		PlayerPrefs.SetInt("FirstInstall", 1);
		PlayerPrefs.SetInt("GameMode", 2);
		PlayerPrefs.SetFloat("Un_Medium_Best", 4);
		Play.Start(1);
		string lShown = Run("wait 3", "click Play", "wait 0.1");
		Assert.Contains("text BestTime: 4.00  Sec", lShown);
		Assert.Matches("obstacle MediumObstacle. at \\(0.0, 0.0, 200.0\\)", lShown);
		Assert.DoesNotContain("EasyObstacle", lShown);
		Assert.Equal(2, Obstacles._targetList.Count);
		Assert.Contains("[audio] countdown_3\naudio BackgroundMusic: music\ntext Timer: 0.00  Sec", Run("wait 1"));
		Assert.Equal(GameManager.eGameState.NOT_STARTED, GameManager.instance._gameState);
		Assert.Contains("[audio] go\naudio BackgroundMusic: music\ntext Timer: 0.", Run("wait 3"));
		Assert.Contains("screen PauseButtonScreen", Play.Show());
		Assert.Equal(GameManager.eGameState.RUNNING, GameManager.instance._gameState);
		Assert.Contains("text Timer: 1.", Run("wait 1"));
	}

	[Fact]
	public void TouchesSteerTheCube()
	{
		Begin();
		float lZ = PositionOf("Player").z;
		Run("touch left 1");
		Assert.True(PositionOf("Player").x < -4);
		Assert.True(PositionOf("Player").z > lZ + 9);
		Run("touch right 2");
		Assert.True(PositionOf("Player").x > 4);
	}

	[Fact]
	public void PassedTracksMoveAheadWithAnObstacleFromThePool()
	{
		Begin();
		GameObject lSecondTrackObstacle = Obstacles.mLoaded_2nd_TrackObstacle;
		Run("pass FirstTrackEnd");
		Assert.Equal(200, PositionOf("FirstTrack").z);
		Assert.Equal(300, Obstacles.mLoaded_1st_TrackObstacles.transform.position.z);
		Assert.Single(Obstacles._targetList);
		Run("pass SecondTrackEnd");
		Assert.Equal(300, PositionOf("SecondTrack").z);
		Assert.Equal(400, Obstacles.mLoaded_2nd_TrackObstacle.transform.position.z);
		Assert.Single(Obstacles._targetList);
		Assert.Contains(lSecondTrackObstacle, new[] { Obstacles._targetList[0], Obstacles.mLoaded_2nd_TrackObstacle });
	}

	[Fact]
	public void PauseStopsTheRunUntilTheCountDownResumesIt()
	{
		Begin();
		Assert.Contains("screen PauseScreen", Run("click Pause"));
		Assert.Equal(GameManager.eGameState.PAUSED, GameManager.instance._gameState);
		string lPaused = Play.Show();
		Assert.Equal(lPaused, Run("wait 1"));
		Assert.Contains("screen CountDown_3", Run("click Resume"));
		Assert.Contains("screen PauseButtonScreen", Run("wait 3.6"));
		Assert.Equal(GameManager.eGameState.RUNNING, GameManager.instance._gameState);
		float lZ = PositionOf("Player").z;
		Assert.Contains("screen PauseScreen", Run("wait 1", "back"));
		Assert.True(PositionOf("Player").z > lZ);
		Assert.Contains("screen CountDown_3", Run("wait 1", "back"));
	}

	[Fact]
	public void HittingAnObstacleEndsTheRun()
	{
		Play.Start(1);
		Assert.DoesNotContain("[audio] crash", Run("wait 3", "click Play", "wait 1", "hit EasyObstacle1"));
		string lShown = Run("wait 4", "hit EasyObstacle1");
		Assert.Contains("[audio] crash", lShown);
		Assert.Contains("effect Explosion", lShown);
		Assert.Contains("effect Fire", lShown);
		Assert.Contains("[device] Send_Score 1_" + (int)(PlayerPrefs.GetFloat("Un_Easy_Last") * 1000), lShown);
		Assert.Contains("[device] RateApplication", lShown);
		Assert.Contains("screen GameOverScreen\ntext TotalCoins: 0", lShown);
		Assert.True(PlayerPrefs.GetFloat("Un_Easy_Best") > 0.4f);
		Assert.Equal(GameManager.eGameState.GAMEOVER, GameManager.instance._gameState);
		lShown = Run("wait 1");
		Assert.True(PositionOf("Fire").y > 4);
		AssertScriptFilesNamed("Fire");
		AssertScriptFilesNamed("Explosion");
		Assert.Contains("text Timer: " + PlayerPrefs.GetFloat("Un_Easy_Last").ToString("f2"), lShown);
		Assert.DoesNotContain("effect", Run("wait 1.1"));
	}

	[Fact]
	public void ThirtySecondsOnEasyPayForAContinue()
	{
		Begin();
		string lShown = Run("wait 30", "hit EasyObstacle1", "wait 1");
		Assert.Contains("screen Continue\ntext CoinsNeeded: 10\ntext TotalCoins: 16", lShown);
		Assert.Equal(16, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Contains("screen CountDown_3", Run("click YesBg"));
		Assert.Equal(6, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(20, ContinueManager.instance._RestartCoin);
		Assert.Equal(-1000, PositionOf("EasyObstacle1").z);
		Assert.Equal(0, PositionOf("Player").z);
		Run("wait 4.5");
		Assert.Equal(GameManager.eGameState.RUNNING, GameManager.instance._gameState);
		Assert.Contains("screen GameOverScreen", Run("hit EasyObstacle2"));
	}

	[Fact]
	public void ContinueCanBeDeclinedOrLeft()
	{
		PlayerPrefs.SetInt("TotalCoins", 100);
		Begin();
		Assert.Contains("screen Continue\ntext CoinsNeeded: 10\ntext TotalCoins: 100", Run("hit EasyObstacle1", "wait 1"));
		Assert.Contains("screen GameOverScreen", Run("click NoBg"));
		Run("wait 1", "click Restart", "wait 4.5", "hit EasyObstacle2", "wait 1", "back", "wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void GameOverRestartsOrGoesHome()
	{
		Begin();
		Run("hit EasyObstacle1", "wait 1");
		Assert.Equal(eEXTERNAL_BackGround_FullAds.Activate, ExternalInterfaceHandler.Instance.ExternalBackGroundAds);
		Assert.Contains("screen SettingsScreenFromGamePage", Run("click Option", "wait 1"));
		Assert.Contains("screen GameOverScreen", Run("back", "wait 1"));
		ContinueManager.instance._CoinMultiplyer = 4;
		string lShown = Run("click Restart");
		Assert.Contains("[device] Show_FullScreen_Ads 3", lShown);
		Assert.Contains("text Timer: 0.00  Sec", lShown);
		Assert.Contains("screen CountDown_3", lShown);
		Assert.Equal(1, ContinueManager.instance._CoinMultiplyer);
		Assert.Equal(0, PositionOf("Player").z);
		Assert.Equal(-1000, PositionOf("EasyObstacle1").z);
		Run("wait 5");
		Assert.Equal(eEXTERNAL_BackGround_FullAds.Deactivate, ExternalInterfaceHandler.Instance.ExternalBackGroundAds);

		Run("hit EasyObstacle1", "wait 1", "click Home", "wait 0.4");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("screen Loading", Play.Show());
		Assert.Single(Host.Objects, o => o.name == "GameHandler");
		string lLast = PlayerPrefs.GetFloat("Un_Easy_Last").ToString("f2");
		Assert.Contains("text LastPlayed: " + lLast + " Sec", Run("wait 0.2"));
	}

	[Fact]
	public void OnlyALongerRunRaisesTheBestTime()
	{
		Begin();
		Run("hit EasyObstacle1", "wait 1", "click Restart", "wait 7", "hit EasyObstacle1");
		float lBest = PlayerPrefs.GetFloat("Un_Easy_Best");
		Assert.Equal(lBest, PlayerPrefs.GetFloat("Un_Easy_Last"));
		Assert.True(lBest > 3);
		Run("wait 1", "click Restart", "wait 5", "hit EasyObstacle1");
		Assert.Equal(lBest, PlayerPrefs.GetFloat("Un_Easy_Best"));
		Assert.True(PlayerPrefs.GetFloat("Un_Easy_Last") < lBest);
	}
}
