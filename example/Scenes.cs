// The start: it does what Unity's editor, scene files and input would. It registers the assets
// (blank placeholders), builds the Menu, Play and Test scenes with the objects and fields that the
// scripts use, loads Menu, then runs the frame loop as typed commands say (see README).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using TouchControlsKit;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Setup turns each name into two Sprite assets: the team picture under the name and the flag
	/// under the name plus "_Flag". Each sprite is named as its path, so a loaded sprite shows
	/// which path it came from.
	/// </summary>
	static string[] teams = { "Croatia", "Czech Rep", "Denmark", "England", "France", "Germany", "Italy", "Portugal", "RepIReland", "Rusia" };

	public static void Main ()
	{
		// Setup must run first. It registers the assets and the scene builders that the first load
		// looks up, and loading a name that has no builder only logs a message and builds nothing.
		Setup ();
		// The first scene goes through the same command path as typed input, so one frame follows
		// its load, and in that frame every new behaviour gets Start.
		Run (new StringReader ("load Menu"));
		Run (Console.In);
	}

	public static void Setup ()
	{
		// Resources.Add takes this object out of the scene, because its root is the asset itself.
		// The sound manager then exists only as a prefab until a script instantiates it.
		GameObject sounds = new GameObject ("SoundManager");
		SoundManager manager = sounds.AddComponent<SoundManager> ();
		// There are two separate AudioSource components, handed over by field, because
		// GetComponent<AudioSource> on this object would return only the first one, sourceSound.
		manager.sourceSound = sounds.AddComponent<AudioSource> ();
		manager.sourceMusic = sounds.AddComponent<AudioSource> ();
		manager.clickBtnSound = Clip ("clickBtnSound");
		manager.goal = Clip ("goal");
		manager.timeOut = Clip ("timeOut");
		manager.touchBall = Clip ("touchBall");
		manager.timeout = Clip ("timeout");
		manager.bgSounds = new AudioClip[] { Clip ("bgSound") };
		Resources.Add ("SoundManager", sounds);
		foreach (string team in teams) {
			Resources.Add (team, new Sprite { name = team });
			Resources.Add (team + "_Flag", new Sprite { name = team + "_Flag" });
		}
		// The marker shares the path "France" with the team sprite registered above. Load returns
		// the first asset of the type asked for, so Load("France") with no type still gives the
		// Sprite. Only a load that asks for a GameObject gets this marker.
		GameObject marker = new GameObject ("France");
		marker.AddComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load ("France");
		Resources.Add ("France", marker);
		// LoadLevel drops every object whose root was not kept by DontDestroyOnLoad, then calls
		// the builder named here. Each build therefore starts from a scene holding only the kept
		// objects.
		Application.levels ["Menu"] = BuildMenu;
		Application.levels ["Play"] = BuildPlay;
		Application.levels ["Test"] = BuildTest;
	}

	static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}

	/// <summary>
	/// worldPositionStays is false, so the child keeps its zero localPosition and sits at its
	/// parent's position.
	/// </summary>
	static GameObject Obj (string name, GameObject parent, string tag = "Untagged")
	{
		GameObject o = new GameObject (name);
		o.tag = tag;
		if (parent != null)
			o.transform.SetParent (parent.transform, false);
		return o;
	}

	static T Add<T> (string name, GameObject parent, string tag = "Untagged") where T : Component, new()
	{
		return Obj (name, parent, tag).AddComponent<T> ();
	}

	static UILabel Label (string name, GameObject parent, string text)
	{
		UILabel label = Add<UILabel> (name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// The spring starts disabled, so the panel stays where it is until a script enables it. Once
	/// enabled, it moves a fifth of the remaining distance toward target each frame.
	/// </summary>
	static SpringPosition Spring (GameObject panel, Vector3 target)
	{
		SpringPosition spring = panel.AddComponent<SpringPosition> ();
		spring.target = target;
		spring.enabled = false;
		return spring;
	}

	/// <summary>
	/// The scenes' common buttons, and the sound button with its icon.
	/// </summary>
	static void Buttons (string levelOnClick, string levelOnKey)
	{
		CommonButton buttons = Add<CommonButton> ("Buttons", null);
		buttons.levelOnClick = levelOnClick;
		buttons.levelOnKey = levelOnKey;
		buttons.shareMessage = "I play football!";
		Add<UISprite> ("SoundIcon", Add<SoundBT> ("Sound", null).gameObject);
	}

	static void BuildMenu ()
	{
		Buttons ("Play", "");
		// The dialog starts off screen at y -500, and its spring targets that same spot, so
		// enabling the spring moves nothing until the target changes. The QuitDialog test sees the
		// dialog come to the origin after Escape and go back after Cancel.
		GameObject quit = Obj ("Quit", null);
		quit.transform.localPosition = new Vector3 (0, -500, 0);
		quit.AddComponent<Quit> ().label = Label ("QuitLabel", quit, "");
		Spring (quit, quit.transform.localPosition);
		Add<StartAd> ("Ads", null);
	}

	/// <summary>
	/// Builds one side under names ending in suffix: "" gives Player, Head, Shoe and CheckPoint,
	/// and "AI" gives PlayerAI, HeadAI, ShoeAI and CheckPointAI. The suffix keeps the names unique,
	/// since Find returns the first active object with a given name. The shoe is tagged "shoe",
	/// sits at (10, -20, 0) from the body, and carries the CheckPoint as its child.
	/// </summary>
	static T Side<T> (string suffix, GameObject ball) where T : Player, new()
	{
		GameObject body = Obj ("Player" + suffix, null, "player");
		body.AddComponent<Rigidbody2D> ();
		body.AddComponent<BoxCollider2D> ();
		body.AddComponent<CircleCollider2D> ();
		body.AddComponent<SpriteRenderer> ();
		T player = body.AddComponent<T> ();
		player.head = Add<SpriteRenderer> ("Head" + suffix, body).gameObject;
		player.shoe = Add<BoxCollider2D> ("Shoe" + suffix, body, "shoe").gameObject;
		player.shoe.transform.localPosition = new Vector3 (10, -20, 0);
		Add<CheckPoint> ("CheckPoint" + suffix, player.shoe);
		player.ball = ball;
		return player;
	}

	static void BuildPlay ()
	{
		Buttons ("Menu", "Menu");
		GameObject ball = Obj ("Ball", null, "ball");
		ball.AddComponent<Rigidbody2D> ();
		ball.AddComponent<CircleCollider2D> ();
		ball.AddComponent<Ball> ();
		// The ground, tagged "background", lies 70 below the origin.
		Add<BoxCollider2D> ("Ground", null, "background").transform.localPosition = new Vector3 (0, -70, 0);
		Player player = Side<Player> ("", ball);
		PlayerAI ai = Side<PlayerAI> ("AI", ball);
		// Each trigger is a child of the AI body, is tagged with its name in lower case (footact,
		// footaway, jumpnext), and is told which AI it serves.
		foreach (string trigger in new[] { "FootAct", "FootAway", "JumpNext" }) {
			AIHandlerFoot foot = Add<AIHandlerFoot> (trigger, ai.gameObject, trigger.ToLower ());
			foot.aI = ai;
			foot.gameObject.AddComponent<BoxCollider2D> ();
		}
		AIHandlerHead head = Add<AIHandlerHead> ("HeadAct", ai.head);
		head.aI = ai;
		head.gameObject.AddComponent<CircleCollider2D> ();

		GameObject menuPanel = Obj ("PlayMenu", null);
		// Once enabled, the play menu panel springs up to y 600; the kick-off test finds it there
		// after the countdown.
		Spring (menuPanel, new Vector3 (0, 600, 0));
		PlayMenu menu = menuPanel.AddComponent<PlayMenu> ();
		menu.spriteTeam1 = player.GetComponent<SpriteRenderer> ();
		menu.spriteTeam2 = ai.GetComponent<SpriteRenderer> ();
		menu.spriteHead1 = player.head.GetComponent<SpriteRenderer> ();
		menu.spriteHead2 = ai.head.GetComponent<SpriteRenderer> ();
		menu.flagTeam1 = Add<SpriteRenderer> ("Flag1", menuPanel);
		menu.flagTeam2 = Add<SpriteRenderer> ("Flag2", menuPanel);
		menu.LCountryName1 = Label ("Name1", menuPanel, "");
		menu.LCountryName2 = Label ("Name2", menuPanel, "");
		menu.background = Add<SpriteRenderer> ("Background", null);
		menu.ball = ball;
		menu.countStart = Label ("Count", null, "");

		Score score = Add<Score> ("Score", null);
		score.lScore1 = Label ("Score1", score.gameObject, "0");
		score.lScore2 = Label ("Score2", score.gameObject, "0");
		// The goal banner starts inactive, so Find does not see it until a goal shows it.
		score.tileGoal = Label ("GoalBanner", score.gameObject, "Goal!").gameObject;
		score.tileGoal.SetActive (false);
		foreach (string goalName in new[] { "CheckGoal1", "CheckGoal2" }) {
			Goal goal = Add<Goal> (goalName, null);
			goal.score = score;
			goal.gameObject.AddComponent<BoxCollider2D> ();
		}

		Play play = Add<Play> ("Play", null);
		play.player = player;
		play.playerAI = ai;
		play.playeMenu = menu;
		play.time = Label ("Time", play.gameObject, "2:00");
		play.gameOver = Obj ("GameOver", play.gameObject);
		GameOver over = play.gameOver.AddComponent<GameOver> ();
		over.score = score;
		over.label = Label ("Verdict", play.gameOver, "");
		// The game-over panel and its Verdict label stay inactive, and so cannot be found, until
		// play ends.
		play.gameOver.SetActive (false);
		// Score and Play refer to each other, so this link is made last, once Play exists.
		score.play = play;
	}

	static void BuildTest ()
	{
		// Body is a child of Parent, so its localPosition is measured from Parent's position.
		GameObject body = Obj ("Body", Obj ("Parent", null));
		body.AddComponent<Rigidbody2D> ();
		body.AddComponent<Test> ();
	}

	/// <summary>
	/// Runs the commands, one a line, until the input ends or the game quits.
	/// </summary>
	public static void Run (TextReader input)
	{
		string line;
		// Application.quit is checked before each read, so no line after a quitting command is
		// consumed.
		while (!Application.quit && (line = input.ReadLine ()) != null) {
			// A null separator splits on any whitespace. Blank lines and lines whose first word
			// starts with # are skipped.
			string[] words = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words [0].StartsWith ("#"))
				continue;
			try {
				Command (words);
			} catch (Exception) {
				Console.WriteLine ("not known: " + line);
			}
		}
	}

	/// <summary>
	/// Each command but wait and show acts, then runs one frame.
	/// </summary>
	static void Command (string[] w)
	{
		switch (w [0]) {
		case "load":
			Application.LoadLevel (w [1]);
			break;
		case "click":
			int number;
			// A fourth word is sent as an int when it parses as one, otherwise as text. With only
			// three words the argument is null, as in "click PlayMenu OnClickPlay".
			Find (w [1]).SendMessage (w [2], w.Length < 4 ? null : int.TryParse (w [3], out number) ? (object)number : w [3]);
			break;
		case "hold":
			// The case falls through to press, so holding a key also makes GetKeyDown true in the
			// next frame, while GetKey stays true for as long as the key is held.
			Input.held.Add (Enum.Parse<KeyCode> (w [1]));
			goto case "press";
		case "release":
			Input.held.Remove (Enum.Parse<KeyCode> (w [1]));
			break;
		case "press":
			// The press is stamped with the next frame number, which is the frame this command
			// runs after the switch.
			Input.Press (Enum.Parse<KeyCode> (w [1]));
			break;
		case "pad":
			// Only the first pad's X axis can be set, and the value stays until it is changed.
			TCKInput.axes ["DPad1X"] = float.Parse (w [1], CultureInfo.InvariantCulture);
			break;
		case "tap":
			TCKInput.Tap (w [1]);
			break;
		case "hit":
		case "part":
			// hit starts a contact and part ends it; each object gets the message naming the
			// other.
			Engine.Collide (Find (w [1]), Find (w [2]), w [0] == "hit");
			break;
		case "enter":
			// The argument is the second object's first Collider2D, and only the first object gets
			// OnTriggerEnter2D.
			Find (w [1]).SendMessage ("OnTriggerEnter2D", Find (w [2]).GetComponent<Collider2D> ());
			break;
		case "wait":
			// Seconds become frames by rounding seconds / 0.02. For example, wait 1 runs 50 frames
			// and wait 4.2 runs 210. wait 0.01 gives 0.5, which Math.Round takes to the even 0, so
			// no frame runs. The loop stops early if the game quits, and no extra frame follows.
			for (int i = (int)Math.Round (float.Parse (w [1], CultureInfo.InvariantCulture) / Engine.deltaTime); i > 0 && !Application.quit; i--)
				Engine.Frame ();
			return;
		case "show":
			Show ();
			return;
		default:
			throw new ArgumentException (w [0]);
		}
		Engine.Frame ();
	}

	static GameObject Find (string name)
	{
		// GameObject.Find sees only active objects, so an inactive object also counts as missing.
		GameObject o = GameObject.Find (name);
		if (o == null)
			throw new ArgumentException (name);
		return o;
	}

	/// <summary>
	/// A line for each active object: its name, local position, and what it shows; then the pause.
	/// </summary>
	public static void Show ()
	{
		// Objects print in creation order, active ones only. A sprite renderer adds its sprite's
		// name, or "-" when it has none, followed by its alpha.
		foreach (GameObject o in Engine.objects.Where (o => o.activeInHierarchy)) {
			string line = o.name + " " + o.transform.localPosition;
			UILabel label = o.GetComponent<UILabel> ();
			UISprite sprite = o.GetComponent<UISprite> ();
			SpriteRenderer renderer = o.GetComponent<SpriteRenderer> ();
			if (label != null)
				line += " \"" + label.text + "\"";
			if (sprite != null)
				line += " [" + sprite.spriteName + "]";
			if (renderer != null)
				line += " " + (renderer.sprite == null ? "-" : renderer.sprite.name) + " " + renderer.color.a;
			Console.WriteLine (line);
		}
		Console.WriteLine ("paused: " + Player.pause);
	}
}
