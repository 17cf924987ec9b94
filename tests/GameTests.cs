/*
 * Plays the game's scripts through the scenes Scenes builds, reading each outcome as the scene
 * name a frame returns or as state left in Globals, PlayerPrefs and the built components. The
 * constructor clears the tilt and the best score and passes through the menu, whose scripts the
 * tests expect to reset Globals, so each test starts a fresh run.
 */
using System;
using UnityEngine;
using Xunit;

// Globals, PlayerPrefs and the stand-in are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game's scripts in the example's scenes, frame by frame.
public class GameTests {
	
	// Each test begins a new run from the menu, as the game does.
	public GameTests() {
		Input.acceleration = default;
		// Saved values persist for the process, so one test's best score would leak into the next.
		PlayerPrefs.SetInt("BestScore", 0);
		Scenes.Menu();
	}
	
	[Fact]
	public void StartUpAsksForTheMenu() {
		Assert.Equal("Menu", Scenes.LoadUp());
	}
	
	[Fact]
	public void MenuShowsTheSavedBestScore() {
		PlayerPrefs.SetInt("BestScore", 7);
		Assert.Equal("Best Score: 7", Scenes.Menu().BestScore.text);
	}
	
	[Fact]
	public void PlayResetsTheRunAndAsksForAChallenge() {
		(Globals.Score, Globals.GetFaster, Globals.GameSpeed, Globals.TargetsSmashed, Globals.BallsTapped) = (3, 2, 250, 4, 5);
		Globals.LevelCompleted = Globals.LevelFailed = Globals.TimerStop = true;
		var menu = Scenes.Menu();
		Assert.Equal((0, 0, 100f, 0, 0), (Globals.Score, Globals.GetFaster, Globals.GameSpeed, Globals.TargetsSmashed, Globals.BallsTapped));
		Assert.False(Globals.LevelCompleted || Globals.LevelFailed || Globals.TimerStop);
		menu.GetComponent<PressPlay>().StartGame();
		// StartGame asks by build index within one frame; a null would fail the int cast.
		Assert.InRange((int)Scenes.Frames(), 2, 22);
	}
	
	[Fact]
	public void AChallengeClearsTheLastOneAndEndsInScoreOrFailedAndBallsNeededTapsWin() {
		(Globals.TargetsSmashed, Globals.BallsTapped) = (20, 20);
		Globals.LevelCompleted = Globals.LevelFailed = Globals.TimerStop = true;
		Scenes.Challenge();
		// At GameSpeed 100 the bar covers 200 units in 2 s, short of TimeOut at -300, so null
		// shows the stale flags and counts were not acted on.
		Assert.Null(Scenes.Frames(2));
		Assert.False(Globals.TimerStop);
		Globals.LevelCompleted = true;
		Assert.Equal("ScorePoint", Scenes.Frames());
		Scenes.Challenge();
		Scenes.Frames();
		Globals.LevelFailed = true;
		Assert.Equal("FailedLevel", Scenes.Frames());
		Scenes.Challenge();
		Scenes.Frames();
		Globals.BallsTapped = 20;
		Assert.Equal("ScorePoint", Scenes.Frames(2));
	}
	
	[Fact]
	public void TheTimerBarMovesLeftAtTheGameSpeedAndFailsAtTimeOut() {
		Scenes.Challenge();
		// One half-second frame at speed 100 takes the bar from 0 to -50.
		Engine.RunFrame(0.5f);
		Assert.Equal(-50, GameObject.Find("TimerBar").transform.position.x, 3);
		// From -50 the bar needs about 249 more units, 2.49 s, to touch TimeOut.
		Assert.Equal("FailedLevel", Scenes.Frames(3));
	}
	
	[Fact]
	public void TheRightCountTurnsGreenAndWinsAWrongOneTurnsRedAndFails() {
		// Until each button has been pressed both while it shows the true count and while it does not.
		var seen = new System.Collections.Generic.HashSet<(int, bool)>();
		// i cycles 0, 1, 2, and the loop ends once every button has shown both the true count and
		// a wrong one, which depends on how the labels are placed each time.
		for (int i = 0; seen.Count < 6; i = (i + 1) % 3) {
			var people = Scenes.People();
			Scenes.Frames();
			bool right = Scenes.Texts(people)[i].text == "4";
			seen.Add((i, right));
			Assert.Equal(right ? Color.green : Color.red, Scenes.Press(people, i).color);
			Assert.True((right ? people.CorrectSound : people.WrongSound).activeSelf);
			Assert.Equal(right ? "ScorePoint" : "FailedLevel", Scenes.Frames(2));
		}
	}
	
	[Fact]
	public void AWinStopsTheTimerAtOnceCompletesAfterThePauseAndASecondPressIsIgnored() {
		var people = Scenes.People();
		Scenes.Frames();
		int right = Array.FindIndex(Scenes.Texts(people), t => t.text == "4");
		Scenes.Press(people, right);
		// A second press leaves Image's default white, so it was ignored.
		Assert.Equal(new Color(1, 1, 1, 1), Scenes.Press(people, (right + 1) % 3).color);
		Assert.True(Globals.TimerStop);
		var bar = GameObject.Find("TimerBar").transform;
		var x = bar.position.x;
		// The timer stays frozen and the outcome waits past 1.2 s, then comes within the next 0.2
		// s.
		Assert.Null(Scenes.Frames(1.2f));
		Assert.Equal(x, bar.position.x);
		Assert.False(Globals.LevelCompleted || Globals.LevelFailed);
		Assert.Equal("ScorePoint", Scenes.Frames(0.2f));
	}
	
	[Fact]
	public void ASwipeTheAskedWayWinsAnotherWayFails() {
		Scenes.Swipe("Left");
		// The horizontal part, 80, outweighs the vertical 5, so this counts as Left.
		Scenes.Finger(new Vector2(-80, 5));
		Assert.Equal("ScorePoint", Scenes.Frames(2));
		Scenes.Swipe("Up");
		Scenes.Finger(new Vector2(-80, 5));
		Assert.Equal("FailedLevel", Scenes.Frames(2));
	}
	
	[Fact]
	public void ADiagonalSwipeDecidesNothingAndASecondSwipeIsIgnored() {
		foreach (var (direction, x, y) in new[] { ("Left", -50, 0), ("Right", 50, 0), ("Down", 0, -50), ("Up", 0, 50) }) {
			Scenes.Swipe(direction);
			// A 3 by 3 move is diagonal and stops nothing.
			Scenes.Finger(new Vector2(3, 3));
			Assert.False(Globals.TimerStop);
			Scenes.Finger(new Vector2(x, y));
			Scenes.Finger(new Vector2(-x, -y));
			// Without the level manager the scene stays, so a late outcome would show.
			GameObject.Find("LevelManager").SetActive(false);
			Scenes.Frames(2);
			// Still completed and not failed, so the reverse swipe changed nothing.
			Assert.True(Globals.LevelCompleted);
			Assert.False(Globals.LevelFailed);
		}
	}
	
	[Fact]
	public void ATiltPastHalfTheAskedWayWinsTheOtherWayFails() {
		// Only acceleration.x is set; 0.8 lies past 0.5 either way.
		foreach (var (direction, x, scene) in new[] { ("Right", 0.8f, "ScorePoint"), ("Right", -0.8f, "FailedLevel"), ("Left", -0.8f, "ScorePoint"), ("Left", 0.8f, "FailedLevel") }) {
			Scenes.Tilt(direction);
			Input.acceleration = new Vector3(x, 0, 0);
			Assert.Equal(scene, Scenes.Frames(1));
		}
	}
	
	[Fact]
	public void ATiltOfHalfOrLessDecidesNothing() {
		foreach (var direction in new[] { "Right", "Left" }) {
			foreach (var x in new[] { 0.5f, -0.5f }) {
				Scenes.Tilt(direction);
				Input.acceleration = new Vector3(x, 0, 0);
				Scenes.Frames(0.1f);
				Assert.False(Globals.TimerStop || Globals.LevelCompleted || Globals.LevelFailed);
			}
		}
	}
	
	[Fact]
	public void ShotsSmashTheTargetsAndEnoughSmashesWin() {
		foreach (var point in Scenes.Shoot()) Scenes.Click(new Vector2(point.x, point.y));
		Scenes.Frames();
		Assert.NotNull(GameObject.Find("BulletHole(Clone)"));
		Assert.Equal(3, Globals.TargetsSmashed);
		Assert.Null(GameObject.Find("Target0"));
		// Target0 carries sorting order 1, so the explosion's order ties it to that target.
		Assert.Equal(1, GameObject.Find("Explosion(Clone)").GetComponent<SpriteRenderer>().sortingOrder);
		Assert.Equal("ScorePoint", Scenes.Frames(2));
	}
	
	[Fact]
	public void ATargetHitByWhatIsNotABulletStays() {
		Scenes.Shoot();
		var stone = new GameObject("Stone");
		stone.AddComponent<Collider2D>();
		stone.transform.position = GameObject.Find("Target0").transform.position;
		Scenes.Frames();
		// Two frames cover the trigger and the frame-end destroy that a smash would need.
		Scenes.Frames();
		Assert.NotNull(GameObject.Find("Target0"));
		Assert.Equal(0, Globals.TargetsSmashed);
	}
	
	[Fact]
	public void ScoringAddsAPointStoresTheBestAndAsksForTheNextChallengeAfterThePause() {
		Globals.NumberOfLevels = 23;
		var score = Scenes.ScoreScene();
		Assert.Null(Scenes.Frames(0.6f));
		// The run's score goes from the menu's 0 to 1, and the saved best of 0 rises to 1.
		Assert.Equal("1", score.ScoreText.text);
		Assert.True(score.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("BestScore"));
		// The next challenge is asked for by build index, after the 0.6 s pause and within 0.2 s
		// more.
		Assert.InRange((int)Scenes.Frames(0.2f), 2, 22);
	}
	
	[Fact]
	public void ScoringNeverLowersTheBestAndEveryFifthWinGoesFaster() {
		PlayerPrefs.SetInt("BestScore", 9);
		// This win is the fifth, so GoFaster comes instead of a challenge and the counter restarts
		// at 0.
		Globals.GetFaster = 4;
		Scenes.ScoreScene();
		Assert.Equal("GoFaster", Scenes.Frames(1));
		Assert.Equal(0, Globals.GetFaster);
		Assert.Equal(9, PlayerPrefs.GetInt("BestScore"));
	}
	
	[Fact]
	public void ShareSendsTheBestScoreOnceAtATimeAndATouchOnItHidesIt() {
		PlayerPrefs.SetInt("BestScore", 12);
		var share = new GameObject("Share").AddComponent<Share>();
		var texture = share.gameObject.AddComponent<GUITexture>();
		// 100 by 50 pixels from the origin, so the touch at (10, 10) hits it within one frame.
		texture.pixelInset = new Rect(0, 0, 100, 50);
		Input.touches = new[] { new Touch { position = new Vector2(10, 10), phase = TouchPhase.Began } };
		Scenes.Frames();
		Assert.False(texture.enabled);
		// The intent list lasts the whole process, so it is emptied before counting.
		AndroidJavaObject.startedIntents.Clear();
		share.ShareButton();
		share.ShareButton();
		Scenes.Frames();
		var intent = Assert.Single(AndroidJavaObject.startedIntents);
		Assert.Equal("android.intent.action.SEND", intent.calls["setAction"]);
		// putExtra keeps only its last argument, the message text.
		Assert.Contains("my score of 12 ", (string)intent.calls["putExtra"]);
	}
	
	[Fact]
	public void TweetAndRateOpenTheirAddresses() {
		PlayerPrefs.SetInt("BestScore", 12);
		new GameObject("Tweet").AddComponent<TweetMe>().Sharetweet();
		Assert.StartsWith("http://twitter.com/intent/tweet?text=Try+and+beat+my+score+of+12+", Application.openedURL);
		new GameObject("Rate").AddComponent<RateMe>().RateButton();
		Assert.StartsWith("market://details?id=", Application.openedURL);
	}
}
