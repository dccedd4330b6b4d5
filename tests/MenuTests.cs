// Jobs 6 (level navigation and loading), 13 (home screen), 14 (level select), 15 (language), 20 (tutorial).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using SmartLocalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Tests for menus, level loading, language and the tutorial, run on the host's scene loader. The
/// static fields carry state from the scene-builder callback to the assertions, so each test resets
/// them through Scenes before it opens a scene.
/// </summary>
public class MenuTests : HostTest
{
	/// <summary>
	/// loads records every scene name built, in order. uncovered records each scene built while the
	/// previous loader's cover was not fully shown, so an empty list means every switch happened
	/// behind the cover.
	/// </summary>
	static readonly List<string> loads = new List<string>(), uncovered = new List<string>();
	/// <summary>
	/// The GameNameController made for the most recently built scene. It is null before the first
	/// build, so the first scene is never counted as uncovered.
	/// </summary>
	static GameNameController loader;
	static UIMenu menu;
	static StartUI ui;

	// The host's build list (logo, home, the levels). Each scene loaded gets a loader (cover, progress) and what build makes.
	static void Scenes(Action<string> build)
	{
		// Both lists are static and would otherwise grow across tests; clearing them lets checks
		// such as loads.Count start from zero.
		loads.Clear(); uncovered.Clear();
		global::Scenes.Install();
		UnityHost.SceneBuilder = n =>
		{
			// This check runs before the new loader replaces the old one: the outgoing scene's
			// cover must be active and at x scale 1. The cast to object compares the bare
			// reference and bypasses any == overload on the component type.
			if ((object)loader != null && !(loader.screenCover.activeSelf && loader.screenCover.transform.localScale.x == 1)) uncovered.Add(n);
			loads.Add(n);
			// Each built scene gets a fresh loader with its own cover and progress objects. build
			// runs last, so the test's objects are made in the same scene.
			loader = Make<GameNameController>();
			loader.screenCover = Make<Image>("Cover").gameObject;
			loader.progress = new GameObject("Progress").transform;
			build(n);
		};
		// Clearing the loader means the first scene opened afterwards is not judged against a
		// loader left over from an earlier test.
		loader = null;
	}

	static void Level(string n)
	{
		// Level builds a UIMenu in every scene but the home screen, and Home does the reverse, so
		// a test can pass either one to Scenes.
		if (n == "homescreen") return;
		menu = Make<UIMenu>();
		menu.inventoryWindow = new GameObject("Inventory");
		menu.pauseButton = new GameObject("Pause");
		// purchaseWindowAnim is set by name through Set, unlike the two fields assigned directly
		// above.
		Set(menu, "purchaseWindowAnim", new GameObject("Purchase").AddComponent<Animator>());
	}

	static void Home(string n)
	{
		if (n != "homescreen") return;
		ui = Make<StartUI>();
		// The escape handler gets the same StartUI through startUi, so Esc drives these windows in
		// EscapeStepsBackOneMenuAtATime.
		Set(ui.gameObject.AddComponent<HomeScreenEscapeControl>(), "startUi", ui);
		foreach (string f in new[] { "playButton", "forwardButton", "smallPlayButton" }) Set(ui, f, new GameObject(f));
		foreach (string f in new[] { "startMenuAnim", "settingsMenuAnim", "languageWindow", "infoWindow", "achievementWindow", "quitWindow", "StoreWindow", "purchaseWindowAnim" })
			Set(ui, f, new GameObject(f).AddComponent<Animator>());
		// This makes eleven theme animators, and ThemeShown(i) reads index i. The int array only
		// fixes the count; its zero values are ignored by the lambda.
		Set(ui, "subLevelAnim", Array.ConvertAll(new int[11], i => new GameObject("Theme").AddComponent<Animator>()));
	}

	/// <summary>
	/// A window counts as shown when its Animator's "COME" bool is set. ThemeShown reads the same
	/// flag.
	/// </summary>
	static bool Shown(string window) { return Get<Animator>(ui, window).GetBool("COME"); }
	static bool ThemeShown(int i) { return Get<Animator[]>(ui, "subLevelAnim")[i].GetBool("COME"); }
	static string Active() { return SceneManager.GetActiveScene().name; }
	/// <summary>
	/// Nulling the loader keeps a load the test starts itself out of uncovered; only loads started
	/// by the game's code are checked.
	/// </summary>
	static void Open(string scene) { loader = null; SceneManager.LoadScene(scene); }
	/// <summary>
	/// One frame is stepped so the key is handled before the next assertion.
	/// </summary>
	static void Esc() { Input.PressKey(KeyCode.Escape); UnityHost.Frame(); }

	// The game's own OS X buy flow; the store's static set-up is cleared first, as on a fresh run of the game.
	static void Buy(string sku, bool paid)
	{
		// Static fields outlive each test, so the flag is reset by reflection before every Buy.
		typeof(StoreManagerOSX).GetField("isInitialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		// With paid false the buy is made without a mark. For highest 9,
		// ContinueGoesPastTheHighestLevelBehindThemeOne then expects the purchase window instead
		// of 00 - 11.
		if (paid) OSXInAppPurchaseManager.MarkPaid(sku);
		StoreManagerOSX.Init();
		StoreManagerOSX.buyItem(sku);
	}

	// ---- Job 6: level navigation and loading

	[Fact]
	public void NextLevelLoadsBehindTheCoverAndSavesProgress()
	{
		Scenes(Level);
		// The saved value is 3 before PlayNextLevel from 00 - 05, and the test expects 4
		// afterwards.
		EncryptedPlayerPrefs.SetInt("sobcheye_besi_tol", 3);
		Open("00 - 05");
		// One second lets the cover clear after the opening load.
		UnityHost.RunSeconds(1);
		Assert.False(loader.screenCover.activeSelf);
		menu.PlayNextLevel();
		// RunUntil has an upper bound, so a load that never finishes fails the test instead of
		// hanging it.
		Assert.True(UnityHost.RunUntil(() => Active() == "00 - 06", 200));
		Assert.Empty(uncovered);
		Assert.Equal("00 - 06", EncryptedPlayerPrefs.GetString("Last Played Level"));
		Assert.Equal(4, EncryptedPlayerPrefs.GetInt("sobcheye_besi_tol"));
		UnityHost.RunSeconds(1);
		Assert.False(loader.screenCover.activeSelf);
		Assert.DoesNotContain(Debug.Logs, l => l.StartsWith("Exception"));
	}

	/// <summary>
	/// loaded null means the button should load nothing: the active scene stays and loads holds
	/// only the opened scene. For example, ButtonNextLevel with highest 4 loads 00 - 06 from 00 -
	/// 05, but nothing from 00 - 06. An empty lastPlayed means "Last Played Level" stays unset.
	/// </summary>
	[Theory]
	[InlineData("PlayNextLevel", "00 - 03", 10, "00 - 04", "00 - 04", 10)]
	[InlineData("PlayNextLevel", "10 - 20", 100, "homescreen", "homescreen", 218)]
	[InlineData("ReloadLevel", "00 - 05", 3, "00 - 05", "00 - 05", 3)]
	[InlineData("SelectIsland", "00 - 05", 3, "homescreen", "", 3)]
	[InlineData("ButtonCancelPurchaseThemes", "00 - 11", 9, "homescreen", "homescreen", 9)]
	[InlineData("ButtonPreviousLevel", "00 - 05", 3, "00 - 04", "", 3)]
	[InlineData("ButtonNextLevel", "00 - 05", 4, "00 - 06", "", 4)]
	[InlineData("ButtonNextLevel", "00 - 06", 4, null, "", 4)]
	[InlineData("ButtonPreviousLevel", "00 - 01", 0, null, "", 0)]
	public void EachButtonLoadsItsSceneOrNothing(string button, string scene, int highest, string loaded, string lastPlayed, int highestAfter)
	{
		Scenes(Level);
		EncryptedPlayerPrefs.SetInt("sobcheye_besi_tol", highest);
		Open(scene);
		// One frame lets the built scene's components start before the button runs.
		UnityHost.Frame();
		// The method is called by name, so one theory covers every button.
		Call(menu, button);
		UnityHost.RunSeconds(3);
		Assert.Equal(loaded ?? scene, Active());
		// A count of 2 is the opened scene plus the one the button loaded.
		Assert.Equal(loaded == null ? 1 : 2, loads.Count);
		Assert.Empty(uncovered);
		Assert.Equal(lastPlayed, EncryptedPlayerPrefs.GetString("Last Played Level"));
		Assert.Equal(highestAfter, EncryptedPlayerPrefs.GetInt("sobcheye_besi_tol"));
	}

	[Theory]
	[InlineData("00 - 05", 4, true, true)]
	[InlineData("00 - 05", 3, false, true)]
	[InlineData("00 - 01", 0, false, false)]
	public void PauseShowsNextAndPreviousOnlyWhereTheyLead(string scene, int highest, bool next, bool previous)
	{
		// The builder lambda fills this array, so the buttons of the last built scene are the ones
		// checked.
		GameObject[] b = new GameObject[2];
		Scenes(n =>
		{
			b[0] = Make<HideNextLevelButton>().gameObject;
			b[1] = Make<HidePreviousLevelButon>().gameObject;
			foreach (GameObject g in b) { g.AddComponent<Button>(); g.AddComponent<Image>(); }
		});
		// A button counts as shown only if its object is active and both its Button and Image are
		// enabled.
		Func<GameObject, bool> shown = g => g.activeSelf && g.GetComponent<Button>().enabled && g.GetComponent<Image>().enabled;
		EncryptedPlayerPrefs.SetInt("sobcheye_besi_tol", highest);
		Open(scene);
		UnityHost.Frame();
		Assert.False(shown(b[0]) || shown(b[1]));
		GameManager.PauseButtonClick();
		Assert.Equal(new[] { next, previous }, Array.ConvertAll(b, g => shown(g)));
		GameManager.ResumeButtonClick();
		Assert.False(shown(b[0]) || shown(b[1]));
	}

	[Fact]
	public void BonusReturnsOnceOnTapAndCreditsLeaveAfterThreeGameSeconds()
	{
		Scenes(n => { if (n == "Bonus") Make<BonusToMainLevel>(); if (n == "Credits") Make<LoadAfterAnimation>(); });
		EncryptedPlayerPrefs.SetString("Last Played Level", "00 - 07");
		Open("Bonus");
		UnityHost.Frame();
		// Four frames alternate pressed and released, making two taps. The loads check below
		// expects a single return to the saved level.
		for (int i = 0; i < 4; i++) { Input.SetMouseButton(0, i % 2 == 0); UnityHost.Frame(); }
		// At 2.5 seconds the scene is still Bonus; by 5.5 seconds loads holds exactly Bonus then
		// 00 - 07.
		UnityHost.RunSeconds(2.5f);
		Assert.Equal("Bonus", Active());
		UnityHost.RunSeconds(3);
		Assert.Equal(new[] { "Bonus", "00 - 07" }, loads);

		Open("Credits");
		// Game time is frozen for five seconds, which should not count. After that, Credits must
		// still be active at 2.5 running seconds and Main Menu by 5.5.
		Time.timeScale = 0;
		UnityHost.RunSeconds(5);
		Time.timeScale = 1;
		UnityHost.RunSeconds(2.5f);
		Assert.Equal("Credits", Active());
		UnityHost.RunSeconds(3);
		Assert.Equal("Main Menu", Active());
		Assert.Empty(uncovered);
	}

	[Fact]
	public void SplashLogoAndOldLevelMenuLoadTheirScenes()
	{
		Scenes(n =>
		{
			if (n == "splash") Make<LevelAutoload>();
			// A non-looping particle system lasting 2 seconds, with ParticlePlay on the same
			// object. The test expects the home screen between 1.5 and 2.5 seconds.
			if (n == "logo") { ParticleSystem p = Make<ParticleSystem>(); p.loop = false; p.duration = 2; p.gameObject.AddComponent<ParticlePlay>(); }
			if (n == "select") Make<LevelSelection>();
		});
		Open("splash");
		// The splash screen must stay until 7.5 seconds and be gone by 8.5.
		UnityHost.RunSeconds(7.5f);
		Assert.Equal("splash", Active());
		UnityHost.RunSeconds(1);
		Assert.Equal("homescreen", Active());
		Open("logo");
		UnityHost.RunSeconds(1.5f);
		Assert.Equal("logo", Active());
		UnityHost.RunSeconds(1);
		Assert.Equal("homescreen", Active());
		Open("select");
		// A click on the GUI control "2" is queued for the next frame, and the test expects 00 -
		// 02.
		GUI.QueueClick("2");
		UnityHost.Frame();
		Assert.Equal("00 - 02", Active());
	}

	// ---- Job 13: home screen

	[Fact]
	public void FirstRunShowsPlayWhichStartsTheFirstLevel()
	{
		Scenes(Home);
		Open("homescreen");
		UnityHost.RunSeconds(1);
		// No saved progress: the cover clears, the Play button shows and the forward button is
		// hidden.
		Assert.False(loader.screenCover.activeSelf);
		Assert.True(Shown("startMenuAnim"));
		Assert.True(Get<GameObject>(ui, "playButton").activeSelf);
		Assert.False(Get<GameObject>(ui, "forwardButton").activeSelf);
		// StartGame is expected to switch scenes at once, with no frames run.
		ui.StartGame();
		Assert.Equal("00 - 01", Active());
	}

	/// <summary>
	/// Cases: highest 3 loads 00 - 05 and 219 loads 10 - 20. With highest 9, theme one unpaid keeps
	/// the home screen and opens the purchase window, and paid loads 00 - 11.
	/// </summary>
	[Theory]
	[InlineData(3, false, false, "00 - 05")]
	[InlineData(219, false, false, "10 - 20")]
	[InlineData(9, true, false, null)]
	[InlineData(9, true, true, "00 - 11")]
	public void ContinueGoesPastTheHighestLevelBehindThemeOne(int highest, bool buy, bool paid, string loaded)
	{
		Scenes(Home);
		EncryptedPlayerPrefs.SetInt("sobcheye_besi_tol", highest);
		// Buy runs before Open, so the purchase exists when the home screen starts.
		if (buy) Buy(StoreManagerOSX.SKU_THEME_01, paid);
		Open("homescreen");
		UnityHost.Frame();
		Assert.True(Get<GameObject>(ui, "forwardButton").activeSelf);
		Assert.False(Get<GameObject>(ui, "playButton").activeSelf);
		ui.StartHighestLevel();
		Assert.Equal(loaded ?? "homescreen", Active());
		if (loaded == null) Assert.True(Shown("purchaseWindowAnim"));
	}

	[Fact]
	public void EscapeStepsBackOneMenuAtATime()
	{
		Scenes(Home);
		Open("homescreen");
		UnityHost.Frame();
		ui.Settings();
		ui.Language();
		Assert.True(Shown("languageWindow"));
		// Each Esc closes one layer: language, then settings, then the start menu, which opens the
		// quit window.
		Esc();
		Assert.True(Shown("settingsMenuAnim") && !Shown("languageWindow"));
		Esc();
		Assert.True(Shown("startMenuAnim") && !Shown("settingsMenuAnim"));
		Esc();
		Assert.True(Shown("quitWindow") && !Shown("startMenuAnim"));
		ui.Yes();
		// The host counts quit requests; Yes must make exactly one.
		Assert.Equal(1, Application.QuitCount);
	}

	[Fact]
	public void ThemesOpenOnlyOnceBought()
	{
		Scenes(Home);
		Open("homescreen");
		UnityHost.Frame();
		// Theme one stays closed with nothing bought. After buying theme three, only theme three
		// opens, the start menu hides, and theme3glow is set to 1. Theme zero needs no purchase.
		ui.ThemeOne();
		Assert.False(ThemeShown(1));
		Buy(StoreManagerOSX.SKU_THEME_03, true);
		ui.ThemeTwo();
		ui.ThemeThree();
		Assert.False(ThemeShown(2));
		Assert.True(ThemeShown(3) && !Shown("startMenuAnim"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("theme3glow"));
		ui.ThemeZero();
		Assert.True(ThemeShown(0));
	}

	// ---- Job 14: level select

	static Button[] LevelPanel(params string[] levels)
	{
		// panel is filled by the builder while Open runs, so it is read only after Open returns.
		ButtonStars panel = null;
		Scenes(n =>
		{
			if (n != "homescreen") return;
			panel = Make<ButtonStars>();
			panel.buttonStars = Array.ConvertAll(new[] { "0", "1", "2", "3", "4" }, s => new Sprite { name = s });
			LoadLevelClick click = panel.gameObject.AddComponent<LoadLevelClick>();
			foreach (string l in levels)
			{
				Button b = Make<Button>(l, null, panel.transform);
				b.gameObject.AddComponent<Image>();
				b.gameObject.AddComponent<ButtonLocker>().levelName = l;
				// b is declared inside the loop, so each listener captures its own button.
				// LevelInfo runs before LevelToLoad, so the clicked button is known when loading
				// starts.
				b.onClick.AddListener(() => { click.LevelInfo(b.gameObject); click.LevelToLoad(); });
			}
		});
		Open("homescreen");
		return panel.GetComponentsInChildren<Button>();
	}

	/// <summary>
	/// The sprites are named "0" to "4", so Sprites returns which sprite each button shows.
	/// </summary>
	static string[] Sprites(Button[] b) { return Array.ConvertAll(b, x => x.GetComponent<Image>().sprite.name); }

	[Fact]
	public void LevelButtonsShowStarsAndOnlyOpenOnesLoad()
	{
		EncryptedPlayerPrefs.SetInt("00 - 02Star Count", 3);
		Button[] b = LevelPanel("00 - 01", "00 - 02", "00 - 03");
		// Here 00 - 01 with no stars saved shows "1", 00 - 02 with 3 stars shows "3", and 00 - 03
		// shows "0". Clicking 00 - 03 must leave the home screen active.
		Assert.Equal(new[] { "1", "3", "0" }, Sprites(b));
		b[2].onClick.Invoke();
		UnityHost.Frames(5);
		Assert.Equal("homescreen", Active());
		b[1].onClick.Invoke();
		UnityHost.Frames(5);
		Assert.Equal("00 - 02", Active());
	}

	/// <summary>
	/// A theme's first level without stars shows "1" and is unlocked. The second level shows "0"
	/// and is locked. Saved stars (2 for 03 - 01) show as that sprite.
	/// </summary>
	[Theory]
	[InlineData("10 - 01", 0, "1", false)]
	[InlineData("10 - 02", 0, "0", true)]
	[InlineData("03 - 01", 2, "2", false)]
	public void EachThemesFirstLevelIsOpen(string level, int stars, string sprite, bool locked)
	{
		EncryptedPlayerPrefs.SetInt(level + "Star Count", stars);
		Button[] b = LevelPanel(level);
		Assert.Equal(new[] { sprite }, Sprites(b));
		Assert.Equal(locked, b[0].GetComponent<ButtonLocker>().GetLockStatus());
	}

	[Fact]
	public void CountersShowLevelsPlayedInTheirThemeAndThePracticeLevel()
	{
		foreach (var s in new[] { ("01 - 01", 2), ("01 - 20", 4), ("01 - 02", 1), ("00 - 20", 3), ("02 - 01", 3) })
			EncryptedPlayerPrefs.SetInt(s.Item1 + "Star Count", s.Item2);
		Text played = null, practice = null;
		Scenes(n =>
		{
			played = Make<Text>();
			Set(played.gameObject.AddComponent<DisplayLevelsPlayed>(), "themeIndex", 1);
			practice = Make<Text>();
			practice.gameObject.AddComponent<DisplayTutLevelNumber>();
		});
		// The practice counter takes its number from the scene name "Tut 3".
		Open("Tut 3");
		UnityHost.Frame();
		Assert.Equal("2 / 20", played.text);
		Assert.Equal("Practice : Tut 3 / 12", practice.text);
	}

	// ---- Job 15: language

	static ChangeLanguage lang;
	static Text info;

	// The device culture holds while the scene starts.
	static void LanguageScene(string culture)
	{
		// The device culture is saved and swapped for the test culture while the scene starts. It
		// is restored in finally even if loading throws.
		CultureInfo device = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		Scenes(n =>
		{
			lang = Make<ChangeLanguage>();
			// There are fifteen toggles, and a toggle's index in countries is the value kept in
			// Nirbachito_bhasha. A toggle calls ToggleLanguage only when switched on.
			lang.countries = Array.ConvertAll(new int[15], i => Make<Toggle>("Flag", null, lang.transform));
			foreach (Toggle t in lang.countries) t.onValueChanged.AddListener(on => { if (on) lang.ToggleLanguage(t); });
			BallsTutoUI tuto = Make<BallsTutoUI>();
			Set(tuto, "ballInfo", new[] { new BallInfo { title = "Bee", localizeKey = "Ball.BeeBall.Info" } });
			Set(tuto, "ballLogo", Make<Image>());
			Set(tuto, "title", Make<Text>());
			Set(tuto, "info", info = Make<Text>());
		});
		try { Open("homescreen"); UnityHost.Frame(); }
		finally { CultureInfo.CurrentUICulture = device; }
	}

	/// <summary>
	/// Four places must agree: the loaded culture, the saved index, the toggle that is on, and the
	/// info text, which must equal the localized value.
	/// </summary>
	static void AssertLanguage(string code, int index)
	{
		Assert.Equal(code, LanguageManager.Instance.CurrentlyLoadedCulture.languageCode);
		Assert.Equal(index, EncryptedPlayerPrefs.GetInt("Nirbachito_bhasha"));
		Assert.True(lang.countries[index].isOn);
		Assert.Equal(LanguageManager.Instance.GetTextValue("Ball.BeeBall.Info"), info.text);
	}

	[Fact]
	public void FirstRunFollowsTheDeviceThenAToggleSwitchesAndSaves()
	{
		LanguageScene("fr-FR");
		AssertLanguage("fr-FR", 2);
		// The info text must also be in French here, not only match the lookup.
		Assert.StartsWith("Choisissez", info.text);
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("IFT"));
		// Switching on toggle 1 must load en-US and save index 1.
		lang.countries[1].isOn = true;
		AssertLanguage("en-US", 1);
	}

	[Theory]
	[InlineData("de-DE", false, "en-US", 1)]
	[InlineData("en-US", true, "fr-FR", 2)]
	public void UnsupportedDeviceFallsBackToEnglishAndLaterRunsUseTheSavedIndex(string culture, bool ranBefore, string code, int index)
	{
		// With IFT set and index 2 saved, the saved fr-FR wins over an en-US device. With nothing
		// saved, a de-DE device falls back to en-US, index 1.
		if (ranBefore) { EncryptedPlayerPrefs.SetInt("IFT", 1); EncryptedPlayerPrefs.SetInt("Nirbachito_bhasha", 2); }
		LanguageScene(culture);
		AssertLanguage(code, index);
	}

	// ---- Job 20: tutorial

	[Fact]
	public void HitStagesAdvanceAMissStaysThenTheFirstLevelLoads()
	{
		GameObject[] stages = new GameObject[3], cages = new GameObject[3];
		Scenes(n =>
		{
			if (n == "Tutorial") LevelFlowTests.Objects(0, 4, () =>
			{
				TutorialStage ts = Make<TutorialStage>();
				for (int i = 0; i < 3; i++)
				{
					// There are three stages, each with a Target-tagged cage at x -5, and only the
					// first starts active.
					stages[i] = Make<TutorialNewLevelEnabled>("Stage", null, ts.transform).gameObject;
					cages[i] = Make<BoxCollider>("Cage", "Target", stages[i].transform).gameObject;
					cages[i].AddComponent<CageBlast>().transform.position = new Vector3(-5, 0, 0);
					stages[i].SetActive(i == 0);
				}
				Set(ts, "stages", stages);
			});
		});
		int newStages = 0;
		// The event is static, so the handler is removed after the run to keep it from firing in
		// later tests.
		GameManager.GameState count = () => newStages++;
		GameManager.OnTutorialNewLevelEnabled += count;
		Open("Tutorial");
		UnityHost.Frames(3);
		// Hitting cage 0 moves on to stage 1, a shot into the ground stays on stage 1, and hitting
		// cage 1 moves on to stage 2. After each shot a Selected Ball must be ready.
		foreach (var (onto, stage) in new[] { (cages[0], 1), (GameObject.Find("ground"), 1), (cages[1], 2) })
		{
			LevelFlowTests.Shoot(onto);
			Assert.Equal(new[] { stage == 0, stage == 1, stage == 2 }, Array.ConvertAll(stages, s => s.activeSelf));
			Assert.NotNull(GameObject.FindGameObjectWithTag("Selected Ball"));
		}
		// The last cage ends the tutorial. Three events are expected, one per cage hit, and the
		// miss adds none.
		LevelFlowTests.Shoot(cages[2]);
		Assert.True(UnityHost.RunUntil(() => Active() == "01 - 01", 200));
		GameManager.OnTutorialNewLevelEnabled -= count;
		Assert.Equal(3, newStages);
		Assert.Empty(uncovered);
		Assert.DoesNotContain(Debug.Logs, l => l.StartsWith("Exception"));
	}
}
