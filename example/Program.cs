// The start: does Unity's part for the game. It builds each scene's objects with the game's
// scripts on them, feeds the phone's input, runs frames and prints what a player would see.
using System;
using System.Globalization;
using System.Linq;
using Lean;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each scene builder empties the engine first, directly or through Challenge, while Globals,
/// PlayerPrefs and the static menu field carry over between steps.
/// </summary>
public static class Scenes {
	
	/// <summary>
	/// A sixtieth of a second, so Frames(10) runs about 600 frames.
	/// </summary>
	public const float Frame = 1 / 60f;
	
	const string Usage = "usage: dotnet run --project example -- [play|people:B|swipe:D:X,Y|tilt:D:X|shoot:X,Y/...|wait|menu|share|tweet|rate]...";
	
	static Menu menu;
	
	/// <summary>
	/// Steps run in order on shared state. A missing part or an unparsable number prints the usage
	/// and returns 2 after the earlier steps have run; "swipe:Left" lacks arg[2], and "people:4"
	/// indexes past the three buttons.
	/// </summary>
	public static int Main(string[] steps) {
		Console.WriteLine("Scene asked for: " + LoadUp());
		Menu();
		foreach (var step in steps) {
			var arg = step.Split(':');
			try {
				switch (arg[0]) {
					case "play": menu.GetComponent<PressPlay>().StartGame(); Console.WriteLine("Scene asked for: " + Frames()); break;
					case "people": PressPeople(int.Parse(arg[1])); break;
					case "swipe": Swipe(arg[1]); Finger(Point(arg[2])); Finish(); break;
					// The tilt is held through Finish, then cleared so later steps start level.
					case "tilt": Tilt(arg[1]); Input.acceleration = new Vector3(Number(arg[2]), 0, 0); Finish(); Input.acceleration = default; break;
					case "shoot": ShootAt(arg[1].Split('/').Select(Point)); break;
					// A challenge with no task, left to end as its timer and level manager decide.
					case "wait": Challenge(); Finish(); break;
					case "menu": Menu(); break;
					case "share": PressShare(); break;
					case "tweet": new GameObject("Tweet").AddComponent<TweetMe>().Sharetweet(); Console.WriteLine("Opened: " + Application.openedURL); break;
					case "rate": new GameObject("Rate").AddComponent<RateMe>().RateButton(); Console.WriteLine("Opened: " + Application.openedURL); break;
					default: throw new FormatException();
				}
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.Error.WriteLine(Usage);
				return 2;
			}
		}
		return 0;
	}
	
	public static object LoadUp() {
		Engine.Unload();
		Add<LoadUp>("LoadUp");
		return Frames();
	}
	
	public static Menu Menu() {
		Engine.Unload();
		menu = Add<Menu>("Canvas");
		menu.gameObject.AddComponent<PressPlay>();
		menu.BestScore = Add<Text>("BestScore");
		// One frame runs the menu scripts' Start and Update before the best-score text is read.
		Frames();
		Console.WriteLine(menu.BestScore.text);
		return menu;
	}
	
	// The timer bar meets "TimeOut" 300 units to its left.
	public static LevelManager Challenge() {
		Engine.Unload();
		var level = Add<LevelManager>("LevelManager");
		// Both boxes default to 1 by 1, so they trigger once the bar is within one unit of
		// TimeOut, near x = -299.
		Add<MoveTimer>("TimerBar").gameObject.AddComponent<Collider2D>();
		var timeOut = new GameObject("TimeOut") { tag = "TimeOut" };
		timeOut.AddComponent<Collider2D>();
		timeOut.transform.position = new Vector3(-300, 0, 0);
		return level;
	}
	
	public static PeopleButtons People() {
		Challenge();
		var people = Add<PeopleButtons>("People");
		people.HowManyPeople = 4;
		people.OtherAnswer1 = 3;
		people.OtherAnswer2 = 5;
		people.Button1 = NewButton(1, out people.ButtonText1);
		people.Button2 = NewButton(2, out people.ButtonText2);
		people.Button3 = NewButton(3, out people.ButtonText3);
		people.CorrectSound = new GameObject("CorrectSound");
		people.CorrectSound.SetActive(false);
		people.WrongSound = new GameObject("WrongSound");
		people.WrongSound.SetActive(false);
		return people;
	}
	
	public static SimpleSwipeDirection Swipe(string direction) {
		Challenge();
		Add<LeanTouch>("LeanTouch");
		var swipe = Add<SimpleSwipeDirection>("Swipe");
		swipe.DirectionNeeded = direction;
		swipe.gameObject.AddComponent<AudioSource>();
		return swipe;
	}
	
	public static TiltCheck Tilt(string direction) {
		Challenge();
		var tilt = Add<TiltCheck>("Tilt");
		tilt.DirectionNeeded = direction;
		return tilt;
	}
	
	// Places the targets on the screen, and returns their screen positions.
	public static Vector3[] Shoot() {
		Challenge().TargetsNeeded = 3;
		var camera = Add<Camera>("Camera");
		// With orthographicSize 5 on an 800 by 600 screen a pixel is 10/600 world units, so (220,
		// 180, 10) maps to (-3, -2, 0) and the others to (0, -2, 0) and (3, -2, 0).
		camera.transform.position = new Vector3(0, 0, -10);
		// A prefab, kept out of the scene; a 0.2 by 0.2 clone overlaps a 1 by 1 target only within
		// 0.6 units, so with targets 3 apart a shot hits at most one.
		var bulletHole = new GameObject("BulletHole", true) { tag = "Bullet" };
		bulletHole.AddComponent<Collider2D>().size = new Vector2(0.2f, 0.2f);
		camera.gameObject.AddComponent<SpawnBulletHoles>().BulletHole = bulletHole;
		var explosion = new GameObject("Explosion", true);
		explosion.AddComponent<SpriteRenderer>();
		var points = new[] { new Vector3(220, 180, 10), new Vector3(400, 180, 10), new Vector3(580, 180, 10) };
		for (int i = 0; i < 3; i++) {
			var target = Add<Smashed>("Target" + i);
			target.transform.position = camera.ScreenToWorldPoint(points[i]);
			target.gameObject.AddComponent<Collider2D>();
			target.gameObject.AddComponent<SpriteRenderer>().sortingOrder = i + 1;
			target.SmashedAnimation = explosion;
		}
		return points;
	}
	
	public static ScorePoint ScoreScene() {
		Engine.Unload();
		var score = Add<ScorePoint>("ScorePoint");
		score.gameObject.AddComponent<AudioSource>();
		score.ScoreText = Add<Text>("Score");
		return score;
	}
	
	// A finger touches down in the screen's middle, and lifts that far away in the next frame.
	public static void Finger(Vector2 move) {
		// Both touches keep fingerId 0, so LeanTouch pairs the lift with the touch-down; a move of
		// (-80, 5) lifts at (320, 305).
		Input.touches = new[] { new Touch { position = new Vector2(400, 300), phase = TouchPhase.Began } };
		Frames();
		Input.touches = new[] { new Touch { position = new Vector2(400 + move.x, 300 + move.y), phase = TouchPhase.Ended } };
		Frames();
	}
	
	public static void Click(Vector2 at) {
		// RunFrame clears mousePressed after the frame, so each call is one press.
		Input.mousePosition = new Vector3(at.x, at.y, 0);
		Input.mousePressed = true;
		Frames();
	}
	
	// Runs frames until the scene asks for another, or the time (one frame by default) passes.
	public static object Frames(float seconds = Frame) {
		// The default runs one frame; the loop stops at the first frame asking for a scene, which
		// RunFrame has already unloaded.
		for (float time = 0; time < seconds; time += Frame) {
			var scene = Engine.RunFrame(Frame);
			if (scene != null) return scene;
		}
		return null;
	}
	
	static void PressPeople(int button) {
		var people = People();
		Frames();
		Console.WriteLine("Buttons: " + string.Join(" ", Texts(people).Select(t => t.text)));
		// Buttons are numbered 1 to 3 on the command line and 0 to 2 in Press.
		var color = Press(people, button - 1).color;
		Console.WriteLine("Button " + button + ": " + (color == Color.green ? "green" : "red"));
		Finish();
	}
	
	public static Text[] Texts(PeopleButtons people) {
		return new[] { people.ButtonText1, people.ButtonText2, people.ButtonText3 };
	}
	
	// Presses button i (0 to 2) and returns its image.
	public static Image Press(PeopleButtons people, int i) {
		// Both arrays list the buttons in the same order, so i picks a press method and its
		// button.
		new Action[] { people.Button1Press, people.Button2Press, people.Button3Press }[i]();
		return new[] { people.Button1, people.Button2, people.Button3 }[i].GetComponent<Image>();
	}
	
	static void ShootAt(System.Collections.Generic.IEnumerable<Vector2> points) {
		Console.WriteLine("Targets at: " + string.Join(" ", Shoot().Select(p => $"{p.x:0},{p.y:0}")));
		foreach (var point in points) Click(point);
		Frames();
		Console.WriteLine("Targets smashed: " + Globals.TargetsSmashed);
		Finish();
	}
	
	static void PressShare() {
		// Joins whatever scene is running, without unloading it; the GUITexture's empty pixelInset
		// contains no touch.
		var share = Add<Share>("Share");
		share.gameObject.AddComponent<GUITexture>();
		share.ShareButton();
		Frames();
		// Started intents gather for the whole process, so the newest is last.
		var intent = AndroidJavaObject.startedIntents.Last();
		Console.WriteLine("Intent: " + intent.calls["setAction"] + " | " + intent.calls["putExtra"] + " | " + intent.calls["setType"]);
	}
	
	// Plays the challenge out and, on a win, the score scene after it.
	static void Finish() {
		// Only ScorePoint leads on to the score scene; any other request, or none, ends the step.
		var scene = Frames(10);
		Console.WriteLine("Scene asked for: " + (scene ?? "none in 10 s"));
		if (!"ScorePoint".Equals(scene)) return;
		var score = ScoreScene();
		scene = Frames(10);
		Console.WriteLine("Score: " + score.ScoreText.text + ", then scene asked for: " + scene);
	}
	
	static T Add<T>(string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}
	
	static Button NewButton(int number, out Text text) {
		var button = Add<Button>("Button" + number);
		button.gameObject.AddComponent<Image>();
		text = Add<Text>("ButtonText" + number);
		return button;
	}
	
	/// <summary>
	/// "-80,5" gives (-80, 5); without a comma, IndexOutOfRangeException reaches Main as a usage
	/// error.
	/// </summary>
	static Vector2 Point(string text) {
		var xy = text.Split(',');
		return new Vector2(Number(xy[0]), Number(xy[1]));
	}
	
	static float Number(string text) {
		// Reads "0.8" the same whatever the machine's culture.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
