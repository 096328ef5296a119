/*
 * Plays the Mainmenu2 scene and checks its ads, the timed gorilla animation, each button and the
 * exit dialog through the Log, PlayerPrefs and the loaded level name.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : Play {

	[Fact]
	public void Wake_ShowsBannerAndUnityAd_AndResetsFailAds () {
		// Set before Start so that the reset to 0 on waking can be seen.
		PlayerPrefs.SetInt("Fail_ads", 2);
		Start("Mainmenu2");
		Assert.Contains("[ads] AdMob banner shown", Log);
		Assert.Contains("[ads] Unity Ads video shown", Log);
		Assert.Equal(0, PlayerPrefs.GetInt("Fail_ads"));
	}

	[Fact]
	public void GorillaAnimationComesEverySevenSecondsWithTheLogo_SoundOnceAtEight () {
		Start("Mainmenu2");
		// Timeline: nothing by 6.9 s; logo, Jump_Attack and the sound by 8 s; Hiss at 13.9 s;
		// Jump_Attack again at 14.4 s with no sound.
		Do("wait 6.9");
		Assert.False(Obj("logo").activeSelf);
		Assert.Null(Clip("gorrila"));
		Do("wait 1.1");
		Assert.True(Obj("logo").activeSelf);
		Assert.Equal("Jump_Attack", Clip("gorrila"));
		Assert.Contains("[audio] Main Camera: GorilaSound", Log);
		Do("wait 5.9");
		Assert.Equal("Hiss", Clip("gorrila"));
		ClearLog();
		Do("wait 0.5");
		Assert.Equal("Jump_Attack", Clip("gorrila"));
		Assert.DoesNotContain("GorilaSound", Log);
	}

	[Fact]
	public void Play_LoadsLevelSelection () {
		Start("Mainmenu2");
		Do("click playButton");
		Assert.Contains("[audio] Main Camera: clickSound", Log);
		Assert.Equal("Level Selection", Application.loadedLevelName);
	}

	[Fact]
	public void MoreApps_OpensTheStorePage_AndAsksAGameUtils () {
		Start("Mainmenu2");
		Do("click moreappsButton");
		Assert.Contains("[app] OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", Log);
		Assert.Contains("[AGameUtils] moreAppsLink", Log);
	}

	[Fact]
	public void Feedback_OpensAMail () {
		Start("Mainmenu2");
		Do("click feedbackButton");
		Assert.Contains("[app] OpenURL mailto:", Log);
	}

	[Fact]
	public void Escape_OpensTheExitDialog_BlockingTheMenu_NoClosesIt_YesQuits () {
		Start("Mainmenu2");
		Do("key Escape");
		Assert.Contains("[ads] Leadbolt inapp shown", Log);
		Assert.True(Obj("exitDialog").activeSelf);
		// The open dialog blocks the menu, so this play click loads nothing.
		Do("click playButton");
		Assert.Equal("Mainmenu2", Application.loadedLevelName);
		Do("click exitDialogNoButton");
		Assert.False(Obj("exitDialog").activeSelf);
		Do("key Escape", "click exitDialogYesButton");
		Assert.Contains("[app] Quit", Log);
		// Application.Quit only logs and sets a flag, so the scene keeps running and the dialog
		// can be used again.
		Do("key Escape", "click exitDialogNoButton", "click playButton");
		Assert.Equal("Level Selection", Application.loadedLevelName);
	}

	[Fact]
	public void Purchase_SavesTheFlag_HidesTheButton_AndNoAdsAreShownLater () {
		Start("Mainmenu2");
		// Calls the store's success listener directly with the remove_ads item.
		Obj("MainMenu").GetComponent<MainMenuScript>().StoreSuccessfullEventListener("remove_ads");
		Assert.False(Obj("removeAds").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag));
		ClearLog();
		Start("Mainmenu2");
		Do("wait 0.1", "key Escape");
		Assert.False(Obj("removeAds").activeSelf);
		Start("GamePlay");
		Do("click pauseButton", "click okButton", "click pauseButton", "click mainMenuButton");
		// No ad line from any network contains shown after the purchase.
		Assert.DoesNotContain("shown", Log);
	}
}
