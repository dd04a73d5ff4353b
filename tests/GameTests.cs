// The game's jobs and the rules they rest on, played through the example's scenes and commands.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using TouchControlsKit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Everything printed, by the engine's Debug.Log as well as by Scenes, collects here for the
	/// whole run, and Run returns only what a single call added.
	/// </summary>
	static StringWriter output = new StringWriter ();

	static GameTests ()
	{
		Console.SetOut (output);
		// Assets and scene builders are static, so they are registered once for all tests.
		Scenes.Setup ();
	}

	public GameTests ()
	{
		// Each test starts with no saved settings, no quit, Vietnamese text, and no held key or
		// pad input. The scene, the frame count and Player.pause carry over, so every test loads a
		// scene first. Old presses and taps cannot fire again, because they are stamped with a
		// frame number that has already passed.
		PlayerPrefs.DeleteAll ();
		Application.quit = false;
		Config.lang = Config.LANG_VI;
		Input.held.Clear ();
		TCKInput.axes.Clear ();
	}

	/// <summary>
	/// Runs the example's commands, split at ';', and returns what they printed.
	/// </summary>
	static string Run (string commands)
	{
		int start = output.GetStringBuilder ().Length;
		// Semicolons become line breaks, so one string can hold several commands.
		Scenes.Run (new StringReader (commands.Replace (';', '\n')));
		return output.ToString ().Substring (start);
	}

	static void KickOff ()
	{
		// Loads Play, starts the countdown and waits 4 s (200 frames), after which play is
		// running.
		Run ("load Play;click PlayMenu OnClickPlay;wait 4");
	}

	static T Get<T> (string name) where T : class
	{
		// Get and At throw NullReferenceException when no active object has the name.
		return GameObject.Find (name).GetComponent<T> ();
	}

	static Transform At (string name)
	{
		return GameObject.Find (name).transform;
	}

	static string Text (string name)
	{
		return Get<UILabel> (name).text;
	}

	[Fact]
	public void PickTheTeams ()
	{
		Run ("load Play");
		// Side 1 starts at Croatia. Its right arrow skips Czech Rep, which side 2 holds, and lands
		// on Denmark. Side 2's right arrow then skips Denmark and lands on England. The reload
		// shows that both choices were kept through PlayerPrefs.
		Assert.Equal ("Czech Rep", Text ("Name2"));
		Run ("click PlayMenu OnClickTeam1R;click PlayMenu OnClickTeam2R");
		Assert.Equal ("Denmark", Text ("Name1"));
		Assert.Equal ("Denmark", Get<SpriteRenderer> ("Player").sprite.name);
		Assert.Equal ("Denmark", Get<SpriteRenderer> ("Head").sprite.name);
		Assert.Equal ("Denmark_Flag", Get<SpriteRenderer> ("Flag1").sprite.name);
		Run ("load Play");
		Assert.Equal ("Denmark", Text ("Name1"));
		Assert.Equal ("England", Text ("Name2"));
		Assert.Equal ("England", Get<SpriteRenderer> ("HeadAI").sprite.name);
	}

	[Fact]
	public void TeamArrowsSkipTheOtherSideAndWrap ()
	{
		// Starting from Croatia and Czech Rep, side 2 going left passes Croatia, which side 1
		// holds, and wraps to Rusia. Side 1 going left then skips Rusia and stops at RepIReland.
		// Going right, side 1 wraps past Rusia to Croatia, and side 2 wraps past Croatia to Czech
		// Rep.
		Run ("load Play;click PlayMenu OnClickTeam2L;click PlayMenu OnClickTeam1L;load Play");
		Assert.Equal ("RepIReland", Text ("Name1"));
		Assert.Equal ("Rusia", Text ("Name2"));
		Run ("click PlayMenu OnClickTeam1R;click PlayMenu OnClickTeam2R");
		Assert.Equal ("Croatia", Text ("Name1"));
		Assert.Equal ("Czech Rep", Text ("Name2"));
	}

	[Fact]
	public void KickOffCountsDown ()
	{
		Run ("load Play;click PlayMenu OnClickPlay");
		Assert.Equal ("(0, 20, -2)", At ("Ball").localPosition.ToString ());
		// During the countdown the background is at half alpha.
		Assert.Equal (0.5f, Get<SpriteRenderer> ("Background").color.a);
		string shown = "";
		// The label is read after each second, giving 3, 2, 1, then empty.
		for (int i = 0; i < 4; i++) {
			Run ("wait 1");
			shown += Text ("Count") + ",";
		}
		Assert.Equal ("3,2,1,,", shown);
		Assert.False (Player.pause);
		Assert.Equal (1f, Get<SpriteRenderer> ("Background").color.a);
		Assert.Equal ("(0, 20, -2)", At ("Ball").localPosition.ToString ());
		Assert.Equal ("(0, 600, 0)", At ("PlayMenu").localPosition.ToString ());
	}

	[Fact]
	public void PlayTheHumanSide ()
	{
		Run ("load Play;hold D;wait 1");
		// While the game is paused before kickoff, holding D leaves the player at its start x.
		Assert.Equal (-179.5f, At ("Player").localPosition.x);
		Run ("pad -1;click PlayMenu OnClickPlay;wait 4.2");
		float x = At ("Player").localPosition.x;
		Assert.True (x > -179.5f);
		Run ("release D;wait 1");
		Assert.True (At ("Player").localPosition.x < x);
		Run ("pad 0;press J");
		// Jump works by key J or by the Jump button. A second jump in the air changes nothing.
		// After touching Ground, a jump adds again, so 2 becomes 4, because the frame loop applies
		// no gravity.
		Assert.Equal (2f, Get<Rigidbody2D> ("Player").velocity.y);
		Run ("tap Jump");
		Assert.Equal (2f, Get<Rigidbody2D> ("Player").velocity.y);
		Run ("hit Player Ground;tap Jump");
		Assert.Equal (4f, Get<Rigidbody2D> ("Player").velocity.y);
		Run ("tap Shoot;wait 0.1");
		// Shooting swings the shoe to 162 degrees within 0.1 s. After the shoe settles at 82, the
		// frame in which K is pressed still reads 82 and the next frame reads 102.
		Assert.Equal (162f, At ("Shoe").eulerAngles.z);
		Run ("wait 1;press K");
		Assert.Equal (82f, At ("Shoe").eulerAngles.z);
		Run ("wait 0.02");
		Assert.Equal (102f, At ("Shoe").eulerAngles.z);
	}

	[Fact]
	public void PlayersStayUpright ()
	{
		Run ("load Play");
		At ("Player").eulerAngles = new Vector3 (0, 0, 30);
		At ("Head").eulerAngles = new Vector3 (0, 0, 30);
		At ("HeadAI").eulerAngles = new Vector3 (0, 0, 30);
		// One frame puts the bodies and heads upright again.
		Run ("wait 0.02");
		Assert.Equal (0f, At ("Player").eulerAngles.z);
		Assert.Equal (0f, At ("Head").eulerAngles.z);
		Assert.Equal (0f, At ("HeadAI").eulerAngles.z);
	}

	[Fact]
	public void PlayAgainstTheComputer ()
	{
		KickOff ();
		Run ("wait 1");
		// Within a second of kickoff, the computer has moved left of x 169.
		Assert.True (At ("PlayerAI").localPosition.x < 169);
		Run ("enter FootAct Ball");
		Assert.Equal (102f, At ("ShoeAI").eulerAngles.z);
		Run ("enter HeadAct Ball");
		Assert.Equal (2f, Get<Rigidbody2D> ("PlayerAI").velocity.y);
		Run ("hit PlayerAI Ground;enter FootAway Ball");
		Assert.Equal (4f, Get<Rigidbody2D> ("PlayerAI").velocity.y);
		Assert.Equal (-20f, At ("Ball").localPosition.x);
		Assert.Equal (PlayerAI.TypeMove.MOVE_BACK_JUMP, Get<PlayerAI> ("PlayerAI").statusMove);
		Run ("hit PlayerAI Ground;enter JumpNext Player");
		Assert.Equal (6f, Get<Rigidbody2D> ("PlayerAI").velocity.y);
		Assert.Equal (PlayerAI.TypeMove.MOVE_NEXT_JUMP, Get<PlayerAI> ("PlayerAI").statusMove);
	}

	[Fact]
	public void ComputerJumpsNextOnlyForThePlayerWithTheBallFarLeft ()
	{
		KickOff ();
		At ("Ball").localPosition = new Vector3 (130, 20, -2);
		// With the ball at x 130, the player reaching JumpNext starts no jump, and neither does
		// the ball reaching it.
		Run ("enter JumpNext Player");
		At ("Ball").localPosition = new Vector3 (0, 20, -2);
		Run ("enter JumpNext Ball");
		Assert.Equal (0f, Get<Rigidbody2D> ("PlayerAI").velocity.y);
		Assert.Equal (PlayerAI.TypeMove.MOVE_FALL_TARGET, Get<PlayerAI> ("PlayerAI").statusMove);
	}

	[Fact]
	public void KickTheBall ()
	{
		KickOff ();
		Run ("hit Ball Shoe");
		// A shoe contact without K gives the ball no speed.
		Assert.Equal (0f, Get<Rigidbody2D> ("Ball").velocity.x);
		Vector3 away = At ("Ball").position - At ("CheckPoint").position;
		away.Normalize ();
		Assert.Contains ("sound: touchBall", Run ("press K;hit Ball Shoe"));
		// With K, the ball's velocity is 70 × 0.02 times the unit vector from the CheckPoint to
		// the ball; straight to the right, that would be 1.4 in x.
		Assert.Equal (away.x * 70 * Engine.deltaTime, Get<Rigidbody2D> ("Ball").velocity.x, 4);
		Assert.Equal (away.y * 70 * Engine.deltaTime, Get<Rigidbody2D> ("Ball").velocity.y, 4);
		Assert.True (At ("Ball").localPosition.x > 0);
	}

	[Fact]
	public void BallFrozenWhilePausedAndEachExitReportedOnce ()
	{
		Run ("load Play");
		Get<Rigidbody2D> ("Ball").velocity = new Vector2 (1, 1);
		// With no kickoff the game is paused, so the ball stays put for 50 frames despite its
		// velocity. Leaving the FootAway trigger does not count as an exit.
		Run ("part Ball FootAway;wait 1");
		Assert.Equal (0f, At ("Ball").localPosition.x);
		Assert.False (Get<Ball> ("Ball").IsExit);
		Run ("part Ball Ground");
		// Leaving Ground sets IsExit, and reading it clears it, so a second read gives false.
		Assert.True (Get<Ball> ("Ball").IsExit);
		Assert.False (Get<Ball> ("Ball").IsExit);
	}

	[Fact]
	public void ScoreAGoal ()
	{
		KickOff ();
		At ("Player").localPosition = new Vector3 ();
		At ("PlayerAI").localPosition = new Vector3 ();
		// CheckGoal2 scores for side 1, and the entry into CheckGoal1 in the next frame adds
		// nothing.
		string heard = Run ("enter CheckGoal2 Ball;enter CheckGoal1 Ball");
		Assert.Contains ("sound: goal", heard);
		Assert.Equal ("1", Text ("Score1"));
		Assert.Equal ("0", Text ("Score2"));
		Assert.NotNull (GameObject.Find ("GoalBanner"));
		Run ("wait 2");
		// After 2 s the banner is gone, play is paused and both sides are back at their starting
		// spots. After another 4 s, play has resumed and CheckGoal1 scores for side 2.
		Assert.Null (GameObject.Find ("GoalBanner"));
		Assert.True (Player.pause);
		Assert.Equal ("(-179.5, -49.3, -6.1)", At ("Player").localPosition.ToString ());
		Assert.Equal (169.65f, At ("PlayerAI").localPosition.x, 0.1f);
		Run ("wait 4;enter CheckGoal1 Ball");
		Assert.False (Player.pause);
		Assert.Equal ("1", Text ("Score2"));
	}

	[Fact]
	public void PlayTheClockOut ()
	{
		KickOff ();
		Assert.Equal ("1:59", Text ("Time"));
		// KickOff has already waited 4 s. The timeout sound comes within the 0.2 s that follow
		// another 119.8 s.
		Assert.DoesNotContain ("timeOut", Run ("wait 119.8"));
		Assert.Contains ("sound: timeOut", Run ("wait 0.2"));
		Assert.True (Player.pause);
		Assert.Equal ("Draw", Text ("Verdict"));
		// The verdict follows the score each frame: 0-0 gives Draw, 1-0 gives You win, and 1-2
		// gives You lose.
		Get<Score> ("Score").score1 = 1;
		Run ("wait 0.02");
		Assert.Equal ("You win", Text ("Verdict"));
		Get<Score> ("Score").score2 = 2;
		Run ("wait 0.02");
		Assert.Equal ("You lose", Text ("Verdict"));
	}

	[Fact]
	public void Replay ()
	{
		KickOff ();
		Run ("wait 3;click Play OnClickReplay");
		Assert.True (Player.pause);
		// After a replay the countdown runs again and the clock restarts from 2:00.
		Run ("click PlayMenu OnClickPlay;wait 4.1");
		Assert.Equal ("1:59", Text ("Time"));
	}

	[Fact]
	public void SoundOnAndOff ()
	{
		Assert.Contains ("music: bgSound (loops)", Run ("load Play"));
		// Sound turned off in Menu stays off in Play, so no music plays and no ball touch is
		// heard. Turning it on again in Play restores the sound.
		string heard = Run ("load Menu;click Sound OnClickSound;load Play;hit Ball Ground");
		Assert.Equal ("sound_off", Get<UISprite> ("SoundIcon").spriteName);
		Assert.DoesNotContain ("music:", heard.Substring (heard.IndexOf ("OnClickSound") + 1));
		Assert.DoesNotContain ("sound: touchBall", heard);
		Assert.Contains ("sound: touchBall", Run ("click Sound OnClickSound;hit Ball Ground"));
		Assert.Equal ("sound_on", Get<UISprite> ("SoundIcon").spriteName);
	}

	[Fact]
	public void QuitDialog ()
	{
		// Escape in Menu slides the Quit dialog to the origin within a second, and the dialog asks
		// in Vietnamese by default.
		Run ("load Menu;press Escape;wait 1");
		Assert.False (Application.quit);
		Assert.Equal ("(0, 0, 0)", At ("Quit").localPosition.ToString ());
		Assert.Equal ("Thoát game?", Text ("QuitLabel"));
		Run ("click Quit OnClickCancel;wait 1");
		Assert.Equal ("(0, -500, 0)", At ("Quit").localPosition.ToString ());
		Run ("click Quit OnClickOk");
		Assert.True (Application.quit);
	}

	[Fact]
	public void QuitAsksInEnglish ()
	{
		Config.lang = Config.LANG_ENG;
		Run ("load Menu");
		Assert.Equal ("Quit game?", Text ("QuitLabel"));
	}

	[Fact]
	public void MenuButtons ()
	{
		// OnClickLoadLevelWithAds shows an interstitial and loads Play, the level that Menu's
		// buttons name. Escape in Play then loads Menu, where the Quit dialog exists.
		string said = Run ("load Menu;click Buttons OnClickRateShow;click Buttons OnClickLoadLevelWithAds");
		Assert.Contains ("rate: the store's rate prompt is shown", said);
		Assert.Contains ("ads: interstitial shown", said);
		Assert.NotNull (GameObject.Find ("PlayMenu"));
		Run ("press Escape");
		Assert.NotNull (GameObject.Find ("Quit"));
		Run ("click Buttons OnClickLoadLevel");
		Assert.NotNull (GameObject.Find ("PlayMenu"));
		Run ("click Buttons OnClickQuit");
		Assert.True (Application.quit);
	}

	[Fact]
	public void BackKeyWithNoLevelQuits ()
	{
		Run ("load Play");
		// With no level set for the key, Escape quits.
		Get<CommonButton> ("Buttons").levelOnKey = null;
		Run ("press Escape");
		Assert.True (Application.quit);
	}

	[Fact]
	public void ShareAScreenshot ()
	{
		// The picture has the size of the fixed 800 x 480 screen.
		Assert.Contains ("share: \"I play football!\" with a 800x480 picture", Run ("load Play;click Buttons OnButtonShare"));
	}

	[Fact]
	public void AdBannerShownOnceInARun ()
	{
		Run ("load Menu;load Menu");
		Assert.True (SA_Singleton<UM_AdManager>.instance.IsInited);
		// The match counts over everything printed since the class started, so the banner is shown
		// once per run, however many tests load Menu.
		Assert.Single (Regex.Matches (output.ToString (), "banner \\d+ shown"));
	}

	[Fact]
	public void TrajectoryPreview ()
	{
		Run ("load Test");
		// Loading Test gives the body an x velocity of 5 and places copies of the France marker
		// under Parent. Every copy is above y 0 except the last, which is at or below it.
		Assert.Equal (5f, Get<Rigidbody2D> ("Body").velocity.x);
		Transform[] marks = Engine.objects.Where (o => o.name == "France(Clone)").Select (o => o.transform).ToArray ();
		Assert.True (marks [marks.Length - 1].localPosition.y <= 0);
		Assert.True (marks.Take (marks.Length - 1).All (m => m.localPosition.y > 0 && m.parent == At ("Parent")));
		Assert.Equal (At ("Body").localPosition.x + 400, marks [5].localPosition.x, 3);
		Run ("press A");
		// Pressing A adds as many marks again, and the old ones stay.
		Assert.Equal (2 * marks.Length, Engine.objects.Count (o => o.name == "France(Clone)"));
	}
}
