// Jobs 4 (win or loss), 5 (win and lose windows), 8 (hattrick), 9 (a wish bird left out) and 11 (pause, resume, quit,
// Escape) in a level built as its scene joins the game's classes; balls land on what they are shot at and blast as in play.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// xUnit disposes a test class through IDisposable, and this explicit reimplementation takes that
/// call from HostTest: it first drops the static event handlers so later levels cannot add to this
/// list, then resets the host through HostTest.Dispose.
/// </summary>
public class LevelFlowTests : HostTest, IDisposable
{
	readonly List<string> outcomes = new List<string>();
	public LevelFlowTests()
	{
		GameManager.OnGameWon += Won; GameManager.OnGameLost += Lost;
		RsCursorController.isGrabbing = false; // a fresh run's static
	}
	void IDisposable.Dispose() { GameManager.OnGameWon -= Won; GameManager.OnGameLost -= Lost; Dispose(); }
	void Won() { outcomes.Add("won"); }
	void Lost() { outcomes.Add("lost"); }

	static GameObject Obj(string name, Transform parent = null, string tag = null, bool active = true)
	{
		var go = new GameObject(name);
		if (tag != null) go.tag = tag;
		go.transform.SetParent(parent, false);
		go.SetActive(active);
		return go;
	}

	/// <summary>Loads a level scene built by Objects.</summary>
	static UIMenu Level(string scene, int cages = 1, int balls = 2, Action more = null)
	{
		UIMenu ui = null;
		// The host calls SceneBuilder when the scene loads, so the level's objects are rebuilt on
		// every load, reloads included, and ui ends up holding the latest build's UIMenu.
		UnityHost.SceneBuilder = _ => ui = Objects(cages, balls, more);
		SceneManager.LoadScene(scene);
		UnityHost.Frames(3);
		return ui;
	}

	/// <summary>A level scene's objects: the GameController object (GameController, GultiControl, SetBall), the boat
	/// with its sling, cages, metal balls, the ground, and the UI (UIMenu, its windows and the hattrick window).</summary>
	internal static UIMenu Objects(int cages, int balls, Action more)
	{
		Transform boat = Obj("Boat", null, "Boat").transform;
		var gulti = Make<Animation>("gulti", "Gulti", Obj("New Gulty", boat).transform);
		gulti.AddState("Gulti Bend", 5);
		Obj("holder", gulti.transform, "Holder"); Obj("gulty_body", gulti.transform); Obj("Touch Trigger", boat); Obj("Shooter Look At", boat);
		var gc = Make<GameController>("GC", "GameController");
		Set(gc, "trajectory", UnityHost.NewPrefab("t")); Set(gc, "spinTrajectory", UnityHost.NewPrefab("s"));
		gc.gameObject.AddComponent<GultiControl>();
		// One bare prefab per ball name, in this order, makes up the special balls; the hattrick
		// gift is later asserted to be one of them by name.
		gc.gameObject.AddComponent<SetBall>().balls = Array.ConvertAll("BeeBall DimBall GolaBall TrjBall SnowBall PathorBall PowerBall SpinBall ThreeBall TransparentBall TwoBall WoodBall".Split(), UnityHost.NewPrefab);
		var blast = UnityHost.NewPrefab("blast");
		blast.AddComponent<BlastEffectController>(); blast.AddComponent<ParticleSystem>();
		// Cages line up along -x from x = -5 and metal balls along +x from x = 5, five units
		// apart, so no ball starts on a cage.
		for (int i = 0; i < cages; i++) Make<BoxCollider>("cage", "Target").transform.position = new Vector3(-5 * i - 5, 0, 0);
		for (int i = 0; i < balls; i++)
		{
			var b = Make<BallControl>("ball", "Metal Ball");
			b.blast = blast; b.ballPrice = 10;
			b.gameObject.AddComponent<SphereCollider>(); b.gameObject.AddComponent<Rigidbody>().isKinematic = true;
			b.transform.position = new Vector3(5 * i + 5, 0, 0);
		}
		// The ground lies 20 units below everything else; shooting onto it is how the tests miss.
		Make<BoxCollider>("ground").transform.position = Vector3.down * 20;
		UIMenu ui = Make<UIMenu>("UI", "UI");
		ui.pauseButton = Obj("pause"); ui.inventoryWindow = Obj("inventory");
		ui.winWindow = Make<Animator>("win").gameObject; ui.quitWindow = Make<Animator>("quit").gameObject; ui.levelFailAnim = Make<Animator>("fail");
		ui.stars = new[] { Obj("s1", null, null, false), Obj("s2", null, null, false), Obj("s3", null, null, false) };
		var h = Make<HattrickBonus>("hattrick");
		h.gameObject.AddComponent<AudioSource>();
		h.title = Obj("title"); h.ballLogo = Make<Image>("logo").gameObject; h.ballLogos = new Sprite[4];
		(ui.HattrickWinodw = h.gameObject).SetActive(false);
		more?.Invoke();
		return ui;
	}

	/// <summary>Shoots the ball on the sling (else a metal ball) onto the object; a broken cage goes with the hit.</summary>
	internal static void Shoot(GameObject onto, bool breaks = false)
	{
		// The ball on the sling is preferred; without one a waiting metal ball is taken, so a test
		// can shoot before the sling is loaded.
		GameObject b = GameObject.FindGameObjectWithTag("Selected Ball") ?? GameObject.FindGameObjectWithTag("Metal Ball");
		b.transform.SetParent(null);
		b.tag = "Selected Ball";
		// The ball is moved straight onto the object and made dynamic, so its collision and blast
		// happen as in play without any flight.
		b.transform.position = onto.transform.position;
		b.GetComponent<Rigidbody>().isKinematic = false;
		// Destroying the object here is what breaking a cage means in these tests; without breaks
		// the cage stays and the hit only counts toward streaks.
		if (breaks) Object.Destroy(onto);
		UnityHost.Frames(3);
	}

	static GameObject Cage { get { return GameObject.FindGameObjectWithTag("Target"); } }
	static List<string> Unlocked { get { return GooglePlayManager.Instance.UnlockedAchievements; } }
	static void NoExceptions() { Assert.DoesNotContain(Debug.Logs, l => l.StartsWith("Exception")); }

	// Job 4
	[Fact]
	public void Job4_a_turn_that_leaves_no_cage_wins_once_and_saves_play_time()
	{
		Level("00 - 01");
		Assert.Empty(outcomes);
		Shoot(Cage, true);
		GameManager.CountBirds(); // harmless: the freed bird arrives after the win
		Assert.Equal(new[] { "won" }, outcomes);
		// Play time is saved when the level is won; a level won within its first few frames saves
		// 1 second.
		Assert.Equal(1f, EncryptedPlayerPrefs.GetFloat("PLAYTIME"));
		NoExceptions();
	}

	[Theory]
	[InlineData(1, 0, 0, "lost")]
	[InlineData(0, 1, 0, "lost")]
	[InlineData(0, 0, 0, "won")]
	[InlineData(0, 0, 1, "won")]
	[InlineData(1, 0, 1, "")]
	public void Outcome_counts_cages_live_enemies_and_balls_but_not_dead_enemies(int cages, int liveEnemies, int balls, string outcome)
	{
		Level("00 - 01", cages, balls, () =>
		{
			// Every level gets one plain "Enemy" object, which the table shows never blocks a win;
			// only "LiveEnemy" objects hold the level open like cages.
			Obj("enemy", null, "Enemy");
			for (int i = 0; i < liveEnemies; i++) Obj("live", null, "LiveEnemy");
		});
		GameManager.CountBirds(); // a bird arriving later decides nothing again
		// A cage or live enemy with no ball left loses, no cage or live enemy wins whatever balls
		// remain, and a cage with a ball left decides nothing yet.
		Assert.Equal(outcome, string.Join(" ", outcomes));
	}

	[Theory]
	[InlineData(10797f, "")]
	[InlineData(10798f, "achievement_rescue_birds_fan")]
	[InlineData(17998f, "achievement_rescue_birds_fan achievement_rescue_birds_addict")]
	public void Play_time_counts_whole_seconds_with_3h_and_5h_achievements(float saved, string unlocked)
	{
		// Saved time plus the 2 seconds played here crosses 3 hours at 10800: 10797 + 2 falls one
		// short, 10798 + 2 reaches it, and 17998 + 2 = 18000 reaches 5 hours as well.
		EncryptedPlayerPrefs.SetFloat("PLAYTIME", saved);
		Level("00 - 01");
		UnityHost.RunSeconds(1.5f);
		Shoot(Cage, true);
		Assert.Equal(saved + 2, EncryptedPlayerPrefs.GetFloat("PLAYTIME"));
		Assert.Equal(unlocked, string.Join(" ", Unlocked));
	}

	[Theory]
	[InlineData("timer", 1, "lost")]
	[InlineData("timer", 0, "won")]
	[InlineData("span", 1, "lost")]
	[InlineData("gas", 1, "lost")]
	[InlineData("skull", 1, "lost")]
	public void Timers_gas_and_skull_lose_the_level_when_their_time_is_up(string hazard, int cages, string outcome)
	{
		Level("00 - 01", cages, 1, () =>
		{
			// The timer is set to end the level at 3 seconds, and the span and the gas after a
			// 1-second start delay plus 2, so all three fall due at the same moment.
			if (hazard == "timer") Set(Make<GameOverAfter>(), "gameOverAfter", 3f);
			if (hazard == "span") { var s = Make<GameOverTimeSpan>(); s.gameObject.AddComponent<ParticleSystem>(); Set(s, "startDelay", 1f); Set(s, "gameOverAfter", 2f); }
			if (hazard == "gas") { var g = Make<GreenGasGameOver>(); g.gameObject.AddComponent<ParticleSystem>(); Set(g, "startDelay", new Vector2(1, 1)); Set(g, "gameOverAfter", 2f); }
			if (hazard != "skull") return;
			var k = Make<SkullOnPath>("skull");
			k.time = 2; k.skullFx = UnityHost.NewPrefab("fx");
			var p = Make<iTweenPath>("Skull_Path", null, k.transform);
			p.pathName = "sp"; p.nodes = new List<Vector3> { Vector3.zero, Vector3.forward * 5 };
		});
		// The checks bracket that moment: nothing is lost at 2.8 seconds, and by 3.2 the single
		// outcome is in; with no cage the level is won at once and the timer adds no loss.
		UnityHost.RunSeconds(2.8f);
		Assert.DoesNotContain("lost", outcomes);
		UnityHost.RunSeconds(0.4f);
		Assert.Equal(new[] { outcome }, outcomes);
	}

	// Jobs 4 and 5: the last ball missed
	[Fact]
	public void A_missed_last_ball_loses_shows_the_fail_window_and_poofs_the_birds()
	{
		EncryptedPlayerPrefs.SetInt("mukto_pakhi", 7);
		var ui = Level("00 - 01", 1, 1, () =>
		{
			for (int i = 0; i < 2; i++)
			{
				// Two birds, each with a visible body, are expected to be hidden within 1.1
				// seconds of the loss, with a single magician effect and one "bird fuss" clone
				// apiece.
				var d = Make<DestroyBirdsOnLose>("bird");
				d.Blast = UnityHost.NewPrefab("blast"); d.magicianSound = UnityHost.NewPrefab("magician");
				Make<MeshRenderer>("body", null, d.transform);
			}
		});
		Shoot(GameObject.Find("ground"));
		Assert.Equal(new[] { "lost" }, outcomes);
		Assert.True(ui.levelFailAnim.GetBool("COME"));
		Assert.False(ui.pauseButton.activeSelf);
		Assert.Equal(7, GooglePlayManager.Instance.BestScore("leaderboard_bird_rescued"));
		UnityHost.RunSeconds(1.1f);
		Assert.All(Object.FindObjectsOfType<MeshRenderer>(), r => Assert.False(r.enabled));
		Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name == "magician(Clone)");
		Assert.Equal(2, Object.FindObjectsOfType<Transform>().Count(t => t.name == "bird fuss(Clone)"));
	}

	// Job 5
	[Fact]
	public void Job5_a_won_level_shows_its_window_stars_bonus_and_counting_score()
	{
		EncryptedPlayerPrefs.SetInt("mukto_pakhi", 1000);
		// LastScore is what the score text shows before the win; during the 7 seconds after it the
		// text counts up to 600 with the scroll sound, which has stopped by the end.
		EncryptedPlayerPrefs.SetInt("LastScore", 90);
		Text score = null; AudioSource scroll = null; Animator sparkle = null;
		var ui = Level("00 - 02", more: () =>
		{
			var w = Make<WinWindowScoreText>();
			Set(w, "text", score = w.gameObject.AddComponent<Text>());
			Set(w, "scrollAudio", scroll = w.gameObject.AddComponent<AudioSource>());
			scroll.clip = AudioClip.CreateBlank("scroll", 9);
			Set(w, "sparkle", sparkle = Make<Animator>("sparkle"));
			Set(w, "sparkleImage", Make<Image>("glow"));
		});
		Assert.Equal("90", score.text);
		Shoot(Cage, true);
		UnityHost.RunSeconds(7);
		Assert.True(ui.winWindow.GetComponent<Animator>().GetBool("COME"));
		Assert.False(ui.pauseButton.activeSelf);
		Assert.All(ui.stars, s => Assert.True(s.activeSelf));
		// Star counts are saved under the scene name plus "Star Count": 4 for this level with no
		// misses, and 1 is stored for the next level, "00 - 03".
		Assert.Equal(4, EncryptedPlayerPrefs.GetInt("00 - 02Star Count"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("00 - 03Star Count"));
		Assert.Equal("600", score.text);
		Assert.True(scroll.playCount > 0 && !scroll.isPlaying && !sparkle.GetBool("UP"));
		Assert.Equal(1000, GooglePlayManager.Instance.BestScore("leaderboard_bird_rescued"));
		Assert.Contains("achievement_the_rescuer", Unlocked);
	}

	// On the last level, where no next level is there to unlock (harmless).
	[Theory]
	[InlineData(0, 0, 4, 500)]
	[InlineData(1, 0, 3, 200)]
	[InlineData(3, 0, 3, 200)]
	[InlineData(4, 0, 2, 0)]
	[InlineData(9, 0, 2, 0)]
	[InlineData(10, 0, 1, 0)]
	[InlineData(10, 3, 1, 0)]
	public void Stars_follow_misses_with_bonus_and_the_best_kept(int misses, int best, int stars, int bonus)
	{
		// The best earlier star count is saved first, and the value saved afterward is the larger
		// of it and this win's stars.
		EncryptedPlayerPrefs.SetInt("10 - 20Star Count", best);
		var ui = Level("10 - 20");
		// Misses are set after the level has loaded and before the winning shot: 0 gives 4 stars
		// and a 500 bonus, 1 to 3 give 3 and 200, 4 to 9 give 2, and 10 gives 1.
		UIMenu.missCount = misses;
		Shoot(Cage, true);
		UnityHost.RunSeconds(3.2f);
		// Shown star objects are one fewer than the star count, so 4 stars light all three.
		Assert.Equal(stars - 1, ui.stars.Count(s => s.activeSelf));
		Assert.Equal(Math.Max(stars, best), EncryptedPlayerPrefs.GetInt("10 - 20Star Count"));
		// The score is the metal ball's price of 10 plus the bonus.
		Assert.Equal(10 + bonus, Player.GetScore());
		NoExceptions();
	}

	[Fact]
	public void Win_screen_shows_a_frame_later_with_its_stars_and_hit_score_then_stops_time()
	{
		ShowWinScreen win = null;
		Level("00 - 01", more: () =>
		{
			win = Make<ShowWinScreen>();
			var d = Make<DisplayStar>("screen");
			d.gameObject.AddComponent<Text>(); d.gameObject.AddComponent<TargetScoreDisplay>();
			d.stars = new[] { Obj("s", d.transform, null, false), Obj("s", d.transform, null, false) };
			win.screen = d.gameObject; win.bajis = new[] { Obj("baji", null, null, false) };
			win.screen.SetActive(false);
		});
		Shoot(Cage, true);
		// Screen and baji are shown within the three frames of the shot; the hit score, which
		// matches the metal ball's price, and the stars fill in within 1.5 seconds, after which
		// time stands still.
		Assert.True(win.screen.activeSelf && win.bajis[0].activeSelf);
		UnityHost.RunSeconds(1.5f);
		Assert.Equal("10", win.screen.GetComponent<Text>().text);
		Assert.All(win.screen.GetComponent<DisplayStar>().stars, s => Assert.True(s.activeSelf));
		Assert.Equal(0f, Time.timeScale);
	}

	// Job 8
	[Fact]
	public void Job8_three_hits_in_a_row_gift_a_ball_onto_the_sling()
	{
		var ui = Level("00 - 01", 1, 3);
		// Three hits in a row without breaking the cage, so the level stays open and each hit
		// counts toward the streak.
		for (int i = 0; i < 3; i++) Shoot(Cage);
		Assert.True(ui.HattrickWinodw.activeSelf && ui.didHattrick);
		// "Last Gifted Ball" is read as an index into these three names, giving the ball expected
		// on the sling.
		string gift = new[] { "PathorBall", "WoodBall", "TrjBall" }[EncryptedPlayerPrefs.GetInt("Last Gifted Ball")];
		GameObject sling = GameObject.FindGameObjectWithTag("GameController").GetComponent<GultiControl>().SelectedBall;
		Assert.Equal(gift, sling.name);
		Assert.Equal("Selected Ball", sling.tag);
		Assert.Equal(GameObject.FindGameObjectWithTag("Boat").transform, sling.transform.parent);
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt(gift));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("HATTRICKCOUNT"));
		// After 3.5 seconds the hattrick window has closed, and the gifted ball keeps the level
		// from being lost.
		UnityHost.RunSeconds(3.5f);
		Assert.False(ui.HattrickWinodw.activeSelf);
		Assert.Empty(outcomes);
		NoExceptions();
	}

	// Job 9
	[Fact]
	public void Job9_a_wish_bird_left_out_does_not_hold_the_turns_of_the_reloaded_level()
	{
		int builds = 0;
		var ui = Level("00 - 01", 1, 3, () =>
		{
			builds++;
			Set(Make<WishBirdGenerator>("Wish"), "wishBirds", new[] { UnityHost.NewPrefab("wish bird") });
			var loader = Make<GameNameController>("Loader");
			loader.screenCover = Make<Image>("Cover").gameObject;
			loader.progress = Obj("Progress").transform;
		});
		Shoot(Cage);
		UnityEngine.Random.InitState(13); // Random.Range(0, 10) draws 5: the second hit in a row summons
		Shoot(Cage);
		// The second hit in a row has left a wish bird out when the level is reloaded.
		Assert.True(WishBirdGenerator.hasGeneratedWishBird);
		ui.ReloadLevel();
		Assert.True(UnityHost.RunUntil(() => builds == 2 && GameObject.FindGameObjectWithTag("Selected Ball"), 300));
		Shoot(GameObject.Find("ground"));
		Assert.NotNull(GameObject.FindGameObjectWithTag("Selected Ball")); // the miss ended the turn
		NoExceptions();
	}

	[Theory]
	[InlineData("hhh", 48, 49, "")]
	[InlineData("hhh", 49, 50, "achievement_mighty")]
	[InlineData("hhh", 99, 100, "achievement_mighty achievement_savior")]
	[InlineData("hhmh", 49, 49, "")] // harmless: a miss breaks the streak
	public void Hattricks_are_counted_with_achievements_at_50_and_100(string shots, int saved, int count, string unlocked)
	{
		EncryptedPlayerPrefs.SetInt("HATTRICKCOUNT", saved);
		var ui = Level("00 - 01", 1, 4);
		// 'h' hits the cage and any other letter misses onto the ground; four balls cover the
		// longest run.
		foreach (char s in shots) Shoot(s == 'h' ? Cage : GameObject.Find("ground"));
		// The window opens only when the count rose: 49 to 50 also unlocks achievement_mighty, 99
		// to 100 adds achievement_savior, and "hhmh" leaves the count at 49.
		Assert.Equal(count > saved, ui.HattrickWinodw.activeSelf);
		Assert.Equal(count, EncryptedPlayerPrefs.GetInt("HATTRICKCOUNT"));
		Assert.Equal(unlocked, string.Join(" ", Unlocked));
	}

	// Job 11
	static Image NavButton<T>() where T : Component
	{
		// Each button is the T component plus a Button and an Image; the Image's enabled flag
		// shows whether the button is visible.
		var b = Make<T>(typeof(T).Name).gameObject;
		b.AddComponent<Button>();
		return b.AddComponent<Image>();
	}

	[Fact]
	public void Job11_pause_stops_the_level_and_resume_restarts_it()
	{
		// With 5 saved under this key, the value the next test varies as highest, both level
		// buttons show on level "00 - 04" while paused.
		EncryptedPlayerPrefs.SetInt("sobcheye_besi_tol", 5);
		Animator window = null; AudioSource wind = null; Image next = null, prev = null;
		var ui = Level("00 - 04", more: () =>
		{
			var w = Make<WindowPause>();
			Set(w, "anim", window = w.gameObject.AddComponent<Animator>());
			wind = Make<SoundController>().gameObject.AddComponent<AudioSource>();
			wind.loop = true; wind.clip = AudioClip.CreateBlank("wind", 60);
			next = NavButton<HideNextLevelButton>(); prev = NavButton<HidePreviousLevelButon>();
		});
		Assert.True(wind.isPlaying && !next.enabled && !prev.enabled);
		ui.ButtonPauseClick();
		UnityHost.Frames(5);
		Assert.Equal(0f, Time.timeScale);
		// Pause is expected to zero the time scale, raise the window's "COME", stop the looping
		// wind and show both level buttons; resume undoes each.
		Assert.True(window.GetBool("COME") && !wind.isPlaying && next.enabled && prev.enabled);
		ui.ButtonResumeClick();
		UnityHost.Frames(5);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(!window.GetBool("COME") && wind.isPlaying && !next.enabled && !prev.enabled);
	}

	[Theory]
	[InlineData("00 - 01", 3, true, false)]
	[InlineData("00 - 04", 2, false, true)]
	[InlineData("00 - 01", 0, false, false)]
	public void Level_buttons_show_in_pause_only_where_a_level_is_open(string scene, int highest, bool next, bool prev)
	{
		EncryptedPlayerPrefs.SetInt("sobcheye_besi_tol", highest);
		Image n = null, p = null;
		var ui = Level(scene, more: () => { n = NavButton<HideNextLevelButton>(); p = NavButton<HidePreviousLevelButon>(); });
		ui.ButtonPauseClick();
		Assert.Equal(next, n.gameObject.activeSelf && n.enabled);
		Assert.Equal(prev, p.gameObject.activeSelf && p.enabled);
	}

	[Fact]
	public void Escape_pauses_closes_the_store_and_the_quit_window_quits_or_stays()
	{
		var ui = Level("00 - 01");
		Input.PressKey(KeyCode.Escape);
		UnityHost.Frames(2);
		Assert.Equal(0f, Time.timeScale);
		ui.ButtonResumeClick();
		// With the store open, Escape closes it instead of pausing, bringing the pause button back
		// with time running.
		ui.ButtonStoreClick(true);
		Assert.False(ui.pauseButton.activeSelf);
		Input.PressKey(KeyCode.Escape);
		UnityHost.Frames(2);
		Assert.True(Time.timeScale == 1f && ui.pauseButton.activeSelf);
		var quit = ui.quitWindow.GetComponent<Animator>();
		ui.ShowQuitWindow();
		// The quit window is driven by triggers, "Come" to open and "Go" to close, and it is
		// deactivated once its scale reaches zero.
		Assert.True(ui.WindowShowing == UIMenu.WindowState.Quit && quit.WasTriggered("Come") && !ui.pauseButton.activeSelf);
		ui.DontQuitGame();
		Assert.True(ui.WindowShowing == UIMenu.WindowState.None && quit.WasTriggered("Go") && ui.pauseButton.activeSelf);
		ui.quitWindow.transform.localScale = Vector3.zero; // the closing animation's end
		UnityHost.Frames(2);
		Assert.False(ui.quitWindow.activeSelf);
		ui.ShowQuitWindow();
		ui.QuitGame();
		Assert.Equal(1, Application.QuitCount);
	}

	[Fact]
	public void Escape_or_pause_after_the_win_opens_no_pause_window()
	{
		Animator window = null;
		Level("00 - 01", more: () => { var w = Make<WindowPause>(); Set(w, "anim", window = w.gameObject.AddComponent<Animator>()); });
		// After the win, neither Escape nor the pause button may pause: time keeps running and the
		// pause window's "COME" stays off.
		Shoot(Cage, true);
		Input.PressKey(KeyCode.Escape);
		UnityHost.Frames(2);
		Assert.Equal(1f, Time.timeScale);
		GameManager.PauseButtonClick();
		Assert.False(window.GetBool("COME"));
	}
}
