/*
 * Drives the GamePlay scene through Play: each test loads it with a level number, feeds commands
 * such as drags, clicks, keys and waits, and then checks objects found by name, the playing
 * animation clip, PlayerPrefs and the console Log. The default level is 3. PlayerPrefs are cleared
 * only by Play's constructor, so a second Start inside one test sees what the first play saved.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : Play {

	/// <summary>
	/// The player's world z; forward drags move the player toward larger z, so it measures how far
	/// the player went.
	/// </summary>
	static float Z { get { return Obj("player").transform.position.z; } }

	[Fact]
	public void Start_HidesTheBanner_UsesTheLevelsSpawnPoint_ShowsTheTutorialOnTheFirstPlayOnly () {
		Start("GamePlay", 5);
		Assert.Contains("[ads] AdMob banner hidden", Log);
		Assert.Equal(Obj("Pos5").transform.position, Obj("player").transform.position);
		Assert.True(Obj("tutorialDialouge").activeSelf);
		Assert.False(Obj("healtheslider").activeSelf);
		Assert.False(Obj("attackButton").activeSelf);
		Do("wait 5.1");
		// GameObject.Find matches only objects active in the hierarchy, so null means the tutorial
		// was hidden or destroyed within those 5 seconds.
		Assert.Null(GameObject.Find("tutorialDialouge"));
		// PlayerPrefs survive this second Start, so the tutorial stays off because of what the
		// first play stored.
		Start("GamePlay", 5);
		Assert.False(Obj("tutorialDialouge").activeSelf);
		Assert.True(Obj("healtheslider").activeSelf);
	}

	[Fact]
	public void JoystickByMouse_RunsWalksAndIdles () {
		Start("GamePlay");
		Do("drag joyStick 0 100", "wait 2");
		Assert.True(Z > 5);
		Assert.Equal("Run", Clip("GorrilaObject"));
		Do("release");
		Assert.Equal("Idle", Clip("GorrilaObject"));
		Do("drag joyStick 0 -40", "wait 0.5");
		Assert.Equal("Walk", Clip("GorrilaObject"));
		Assert.True(Z < 6.5f);
	}

	[Fact]
	public void JoystickByTouch_FollowsOnlyATouchThatBeganOnTheKnob_WithinItsRadius () {
		// On Android the joystick follows touches; Play's constructor sets LinuxPlayer again for
		// the next test.
		Application.platform = RuntimePlatform.Android;
		Start("GamePlay");
		JoyStick joyStick = Obj("joyStick").GetComponent<JoyStick>();
		Vector2 knob = Obj("HudCamera").GetComponent<Camera>().WorldToScreenPoint(Obj("joyStick").transform.position);
		// Finger 0 begins 200 pixels right of the knob, so its later move leaves the stick at
		// rest.
		Touch(0, knob.x + 200, knob.y, TouchPhase.Began);
		Touch(0, knob.x + 200, knob.y + 300, TouchPhase.Moved);
		Assert.Equal(0f, joyStick.GetPosition().magnitude);
		Touch(1, knob.x, knob.y, TouchPhase.Began);
		Touch(1, knob.x, knob.y + 300, TouchPhase.Moved);
		// Finger 1 begins on the knob and moves 300 pixels up; the output is held to length 1,
		// checked to three decimals.
		Assert.Equal(1f, joyStick.GetPosition().magnitude, 3);
		Touch(1, knob.x, knob.y + 300, TouchPhase.Ended);
		Assert.Equal(0f, joyStick.GetPosition().magnitude);
	}

	/// <summary>
	/// Sets the current touch and then runs one frame so the scripts read it.
	/// </summary>
	static void Touch (int finger, float x, float y, TouchPhase phase) {
		Engine.Touches(new Touch { fingerId = finger, position = new Vector2(x, y), phase = phase });
		Engine.Frame();
	}

	[Fact]
	public void JumpButtonAndSpace_PlayTheHeadAttack () {
		Start("GamePlay");
		Do("click JumpButton");
		Assert.Equal("Attack Head Left", Clip("GorrilaObject"));
		Assert.Contains("[audio] Main Camera: clickSound", Log);
		Do("wait 1");
		Assert.Equal("Idle", Clip("GorrilaObject"));
		// Input.GetButtonDown("Jump") is true only while Space is pressed, so the key gives the
		// same attack as the button.
		Do("key Space");
		Assert.Equal("Attack Head Left", Clip("GorrilaObject"));
		// Rigidbody.force sums every AddForce call, so this is the total upward force since the
		// scene started.
		Assert.Equal(10000f, Obj("GorrilaObject").rigidbody.force.y);
	}

	[Fact]
	public void AttackButton_SwapsToTheSecondCameraFor2_7Seconds () {
		Start("GamePlay");
		Do("click BeetAnimationButton");
		Assert.Equal("Attack Head Left", Clip("GorrilaObject"));
		Assert.True(Obj("cam2").GetComponent<Camera>().enabled);
		Assert.False(Obj("Main Camera").GetComponent<Camera>().enabled);
		Assert.False(Obj("player").GetComponent<Gorrila>().enabled);
		Do("wait 2.6");
		Assert.False(Obj("BeetAnimationButton").GetComponent<DialogButton>().enabled);
		Do("wait 0.1");
		Assert.False(Obj("cam2").GetComponent<Camera>().enabled);
		Assert.True(Obj("Main Camera").GetComponent<Camera>().enabled);
		Assert.True(Obj("player").GetComponent<Gorrila>().enabled);
		Assert.True(Obj("BeetAnimationButton").GetComponent<DialogButton>().enabled);
	}

	[Fact]
	public void Pause_WorksOnlyAfterTheObjectives_ResumeRestartAndMainMenu () {
		Start("GamePlay");
		// Before okButton closes the objectives, the pause button does nothing.
		Do("click pauseButton", "wait 1");
		Assert.False(Obj("pauseDialouge").activeSelf);
		Assert.Equal("4:08", Obj("time").GetComponent<TextMesh>().text);
		Do("click okButton", "click pauseButton");
		Assert.True(Obj("pauseDialouge").activeSelf);
		Assert.Contains("[ads] AdMob interstitial shown", Log);
		string time = Obj("time").GetComponent<TextMesh>().text;
		float stamina = Obj("Bar2").transform.localScale.x;
		// While paused, the clock text, the stamina bar and the player's z do not change under a
		// two-second drag.
		Do("drag joyStick 0 100", "wait 2", "release");
		Assert.Equal(time, Obj("time").GetComponent<TextMesh>().text);
		Assert.Equal(stamina, Obj("Bar2").transform.localScale.x);
		Assert.Equal(0f, Z);
		Do("click resumeButton", "wait 1");
		Assert.False(Obj("pauseDialouge").activeSelf);
		Assert.NotEqual(time, Obj("time").GetComponent<TextMesh>().text);
		Do("click pauseButton", "click restartButton");
		Assert.Equal(0, Objectives.objective_chek);
		Assert.True(Obj("objectives").activeSelf);
		// Cleared so the banner line can only come from returning to the main menu.
		ClearLog();
		Do("click okButton", "click pauseButton", "click mainMenuButton");
		Assert.Contains("[ads] AdMob banner shown", Log);
		Assert.Equal("Mainmenu2", Application.loadedLevelName);
	}

	[Fact]
	public void LevelClock_CountsDownInItsFormat_TimeUpEndsTheGame () {
		// Pairs of level and the seconds stored under Time; the last pair, level 15 with 600,
		// shows 9:59 after half a second.
		int[][] levelTimes = { new[] { 0, 2000 }, new[] { 3, 250 }, new[] { 15, 600 } };
		foreach (int[] levelTime in levelTimes) {
			Start("GamePlay", levelTime[0]);
			Do("wait 0.5");
			Assert.Equal(levelTime[1], PlayerPrefs.GetInt("Time"));
		}
		Assert.Equal("9:59", Obj("time").GetComponent<TextMesh>().text);
		Start("GamePlay", 1);
		// With the stamina bar off, only the clock can end the game; under a minute it shows bare
		// seconds.
		Obj("Bar2").GetComponent<HealthBar>().enabled = false;
		Do("wait 140.5");
		Assert.Equal("9", Obj("time").GetComponent<TextMesh>().text);
		Do("wait 10");
		Assert.Equal("TimeUp", PlayerPrefs.GetString("GameOver"));
		Assert.Equal("Game Over", Application.loadedLevelName);
	}

	[Fact]
	public void StaminaBar_PromptsKillWolfBetween0_8And0_7_AndEndsTheGameAtZero () {
		Start("GamePlay");
		// The timings fit a bar that starts at 1 and loses 0.01 a second: the prompt appears
		// between 19.5 and 20.5 s, and the game ends between 99.5 and 100.5 s.
		Do("wait 19.5");
		Assert.False(Obj("Blinking_Button").activeSelf);
		Do("wait 1");
		Assert.True(Obj("Blinking_Button").activeSelf);
		Assert.StartsWith("       Kill Wolf", Obj("Blink").GetComponent<TextMesh>().text);
		Assert.True(Obj("Blink").GetComponent<SpriteRenderer>().enabled);
		Do("wait 79");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Do("wait 1");
		Assert.Equal("over", PlayerPrefs.GetString("GameOver"));
		Assert.Equal("Game Over", Application.loadedLevelName);
	}

	[Fact]
	public void Animals_Patrol_AttackTheGorillaNearby_AndPatrolAgain () {
		Start("GamePlay");
		Vector3 lion = Obj("LION").transform.position;
		Do("wait 0.5");
		Assert.NotEqual(lion, Obj("LION").transform.position);
		// Walking forward for 4.5 s brings the gorilla near the lion, which stops patrolling to
		// attack; backing away restarts the patrol.
		Do("drag joyStick 0 100", "wait 4.5", "release");
		Assert.False(Obj("LION").GetComponent<Way_Points>().enabled);
		Assert.Equal("jumpAttack", Clip("LION"));
		Do("drag joyStick 0 -100", "wait 1.5", "release");
		Assert.True(Obj("LION").GetComponent<Way_Points>().enabled);
	}

	[Fact]
	public void Hunter_KillsTheGorillaNearby_AndGameOverLoads () {
		Start("GamePlay");
		Do("drag joyStick 0 100", "wait 10");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Do("wait 3");
		Assert.Contains("[anim] GorrilaObject: Death", Log);
		Assert.Contains("[anim] Hunter: Fire_standing", Log);
		// One attack runs while the hunter is near: 1 off the health slider every 2 seconds.
		Assert.Equal(99f, Obj("healtheslider").GetComponent<UnityEngine.UI.Slider>().value);
		Do("wait 3");
		Assert.Equal("over", PlayerPrefs.GetString("GameOver"));
		Assert.Equal("Game Over", Application.loadedLevelName);
	}

	[Fact]
	public void RunningIntoAnAnimal_PlaysTheHitSoundOnce () {
		Start("GamePlay");
		Do("drag joyStick 0 100", "wait 7");
		// The dot in the pattern matches the closing bracket of [audio]; exactly one match shows
		// the sound is not repeated while the two keep touching.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "audio. Main Camera: wolfHitSound"));
		Assert.Contains("Game Play Goat Collision with object :animal", Log);
	}

	[Fact]
	public void Water_SlowsTime () {
		Start("GamePlay");
		// By 2.6 s of walking forward the player is in water, where timeScale drops to 0.9.
		Do("drag joyStick 0 100", "wait 2.6");
		Assert.Equal(0.9f, Time.timeScale);
		Assert.Equal("idle", Clip("GorrilaObject"));
		Do("release");
		Assert.Equal("Walk Back", Clip("GorrilaObject"));
	}

	[Fact]
	public void AHurdleAhead_PlaysTheHeadAttackInsteadOfRun () {
		Start("GamePlay");
		// Still running at 6 s; by 7 s the ray has found the hurdle and the head attack replaces
		// Run.
		Do("drag joyStick 0 100", "wait 6");
		Assert.Equal("Run", Clip("GorrilaObject"));
		Do("wait 1");
		Assert.Contains("Corocdile_ray hit object:hurdle", Log);
		Assert.Equal("Attack Head Left", Clip("GorrilaObject"));
	}
}
