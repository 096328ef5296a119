/*
 * Runs GameTimer on a bare object and calls animation and ad helpers directly, checking toggle
 * counts, elapsed seconds, drawn bar widths and the Log.
 */
using UnityEngine;
using Xunit;

// Parts that no script calls, used through their public calls.
public class PartsTests : Play {

	[Fact]
	public void GameTimer_CountsUnpausedTime_TogglesOncePerDuration_AndDrainsItsBar () {
		Start("no scene");
		GameTimer timer = new GameObject("timer").AddComponent<GameTimer>();
		Engine.Frame();
		timer.SetTimeDuration(1);
		timer.StartTime();
		int toggles = 0;
		// Toggle is read once a frame, so the count of true results is how many whole durations
		// passed: two, matching the elapsed time.
		for (int frame = 0; frame < 75; frame++) {
			Engine.Frame();
			if (timer.Toggle())
				toggles++;
		}
		Assert.Equal(2, toggles);
		Assert.Equal(2, timer.GetElapsedTime());
		// The second drawn rectangle is the bar; its width shrinks as time passes.
		float width = GUI.drawn[1].Key.width;
		Assert.True(width < 200);

		timer.Pause();
		Do("wait 1");
		Assert.Equal(2, timer.GetElapsedTime());
		Assert.False(timer.Toggle());
		timer.Resume();
		Do("wait 0.1");
		Assert.Equal(2, timer.GetElapsedTime());
		Assert.True(GUI.drawn[1].Key.width < width);
	}

	[Fact]
	public void GameTimer_IncrementPastNowOrDecrementBelowZero_Resets () {
		Start("no scene");
		GameTimer timer = new GameObject("timer").AddComponent<GameTimer>();
		Engine.Frame();
		timer.SetTimeDuration(10);
		timer.StartTime();
		Do("wait 3.5");
		// After 3 whole seconds, Increment(1) leaves 2 elapsed; Increment(5) would pass the
		// present, so the timer resets to 0; 2.5 s later Decrement(1) gives 3, and Decrement(100)
		// falls below zero and resets.
		timer.Increment(1);
		Assert.Equal(2, timer.GetElapsedTime());
		timer.Increment(5);
		Assert.Equal(0, timer.GetElapsedTime());
		Do("wait 2.5");
		timer.Decrement(1);
		Assert.Equal(3, timer.GetElapsedTime());
		timer.Decrement(100);
		Assert.Equal(0, timer.GetElapsedTime());
	}

	[Fact]
	public void AnimationCompleteEvent_PlaysOneOfTheRandomAnimations () {
		Start("GamePlay");
		Obj("GorrilaObject").GetComponent<GorrilaAnimationSwitcher>().onAnimationCompleteEvent();
		Assert.Contains(Clip("GorrilaObject"), new[] { "Idle", "Eating" });
		Assert.Contains("OnAnimationCompleteEvent " + Clip("GorrilaObject"), Log);
	}

	[Fact]
	public void ChartboostAndLeadbolt_ShowTheirAds () {
		// No scene is started; the two ad singletons are used as they are.
		ChartboostCustomScript.Instance.requestChartboost();
		Leadbolt.Instance.showAd();
		Assert.Contains("[ads] Chartboost interstitial shown at Default", Log);
		Assert.Contains("[ads] Leadbolt inapp shown", Log);
	}
}
