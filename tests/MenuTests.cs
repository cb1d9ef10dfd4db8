using UnityEngine;
using Xunit;

public class MenuTests : PlayTest
{
	public MenuTests()
	{
		Play.Start(1);
	}

	[Fact]
	public void LoadingGivesWayToTheMainMenuAfterTwoSeconds()
	{
		Assert.Contains("screen Loading", Run("wait 1.9"));
		string lShown = Run("wait 1");
		Assert.DoesNotContain("screen Loading", lShown);
		Assert.Contains("screen MainMenu\ntext Mode: Easy\ntext BestTime: 0.00 Sec\ntext LastPlayed: 0.00 Sec", lShown);
	}

	[Fact]
	public void ModesStepBetweenEasyAndHardWithTheirTimes()
	{
		PlayerPrefs.SetFloat("Un_Medium_Best", 12.5f);
		PlayerPrefs.SetFloat("Un_Hard_Last", 3);
		Assert.Contains("texture Previous: alpha", Run("wait 3"));
		string lShown = Run("click Next");
		Assert.Contains("text Mode: Medium\ntext BestTime: 12.50 Sec\ntext LastPlayed: 0.00 Sec\ntexture Next: next", lShown);
		Assert.Contains("texture Previous: previous", lShown);
		Assert.Contains("[audio] click", lShown);
		Assert.Equal(2, PlayerPrefs.GetInt("GameMode"));
		lShown = Run("click Next", "click Next");
		Assert.Contains("text Mode: Hard\ntext BestTime: 0.00 Sec\ntext LastPlayed: 3.00 Sec\ntexture Next: alpha", lShown);
		Assert.Equal(3, PlayerPrefs.GetInt("GameMode"));
		Assert.Contains("text Mode: Easy", Run("click Previous", "click Previous", "click Previous"));
		Assert.Equal(1, PlayerPrefs.GetInt("GameMode"));

		Host.Send(GameObject.Find("Next"), "OnMouseDown");
		Assert.Equal("next_hover", GameObject.Find("Next").GetComponent<GUITexture>().texture.name);
	}

	[Fact]
	public void SettingsSwitchMusicAndSoundAndHoldAtTheNextStart()
	{
		string lShown = Run("wait 3", "click B_Settings", "wait 1", "click Music");
		Assert.Contains("screen SettingsScreen\ntext MusicText: Off\ntext SoundText: On", lShown);
		Assert.DoesNotContain("audio BackgroundMusic", lShown);
		Assert.Contains("audio BackgroundMusic: music", Run("click Music"));
		lShown = Run("click Sound", "click Music", "back", "wait 1");
		Assert.DoesNotContain("[audio] click", lShown);
		Assert.Contains("screen MainMenu", lShown);
		Assert.Equal(0, PlayerPrefs.GetInt("DG_Un_Sound"));

		Play.Start(1);
		Assert.DoesNotContain("audio BackgroundMusic", Run("wait 3", "click Play", "wait 1"));
	}

	[Fact]
	public void RemoveAdsIsBoughtOnlyWhenPaid()
	{
		string lShown = Run("wait 3", "click B_RemoveAds");
		Assert.Contains("[device] InAppNonConsumable 1\nInAppPurchase().....Data Received...false", lShown);
		Assert.Contains("item B_RemoveAds", lShown);

		DeviceServices.Paid = true;
		lShown = Run("click B_RemoveAds", "background", "foreground");
		Assert.Contains("Data Received...true", lShown);
		Assert.DoesNotContain("B_RemoveAds\n", lShown);
		Assert.DoesNotContain("RemoveAdsBg", lShown);
		Assert.DoesNotContain("Show_FullScreen_Ads", lShown);
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));

		Play.Start(1);
		lShown = Run("wait 3");
		Assert.DoesNotContain("Show_Banner_Bottom_Ads", lShown);
		Assert.DoesNotContain("B_RemoveAds", lShown);
	}

	[Fact]
	public void LeaderBoardIsShown()
	{
		Assert.Contains("[audio] click\n[device] Show_Score", Run("wait 3", "click B_LeaderBoard"));
	}

	[Fact]
	public void AdsStartWithTheMenuAndComeBackFromTheBackgroundOnceAMinute()
	{
		string lShown = Run("wait 3");
		Assert.Contains("[device] Show_Banner_Bottom_Ads", lShown);
		Assert.Contains("[device] Initialize", lShown);
		Assert.DoesNotContain("Show_FullScreen_Ads", Run("background"));
		Assert.Contains("Show_FullScreen_Ads", Run("foreground"));
		Assert.DoesNotContain("Show_FullScreen_Ads", Run("wait 50", "background", "foreground"));
		Assert.Contains("Show_FullScreen_Ads", Run("wait 10", "background", "foreground"));
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
		Assert.DoesNotContain("Show_FullScreen_Ads", Run("wait 60", "background", "foreground"));
	}

	[Fact]
	public void PlayLoadsTheGameLevel()
	{
		string lShown = Run("wait 3", "click Play", "wait 0.1");
		Assert.Contains("Play\n[audio] click", lShown);
		Assert.Contains("screen CountDown_3", lShown);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void MenuMovesAfterItSettles()
	{
		Run("wait 2.5");
		Assert.Equal(0, GameObject.Find("Play").transform.localPosition.y);
		Run("wait 0.5");
		Assert.True(GameObject.Find("Play").transform.localPosition.y > 0);
		Assert.True(GameObject.Find("B_Settings").transform.localScale.x > 1);
		AssertScriptFilesNamed("Play");
		AssertScriptFilesNamed("B_Settings");

		Rect lView = GameObject.Find("Main Camera").GetComponent<Camera>().rect;
		Assert.Equal(735f / 550 * 720 / 1280, lView.width, 4);
		Assert.Equal((1 - lView.width) / 2, lView.x, 4);
		Assert.InRange(PositionOf("Main Camera").z, 5.9f, 6.1f);
	}
}
