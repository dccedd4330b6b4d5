// Jobs 10 (ball stock), 12 (sound), 16 (store), 17 (social), 18 (ad SDK) and 19 (payment demo) of shared/JOBS.md.
using System;
using System.Linq;
using System.Reflection;
using Assets.Mediation_SDK.Library;
using Assets.Mediation_SDK.Library.inner;
using SmartLocalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Sdk = com.ucweb.union.ads.mediation;

/// <summary>
/// Drives game scripts inside a simulated Unity host. Each case builds objects through
/// UnityHost.Build, advances frames or seconds, then checks saved preferences, component state,
/// scene state and captured logs. Shared builders (Sling, SoundScene, StoreScene, Menu,
/// RewardButton) assemble the objects one group of cases needs. Private fields are filled by
/// reflection through Set, and nested private enums are parsed by Enum. State such as
/// EncryptedPlayerPrefs, the Player score and Debug.Logs is read across several calls in a case, so
/// each assert depends on the order of the steps before it.
/// </summary>
public class StoreSocialTests : HostTest
{
	/// <summary>
	/// Puts the new component on c's own GameObject, so a builder can stack several scripts on one
	/// object and get the added one back.
	/// </summary>
	static T Add<T>(Component c) where T : Component { return c.gameObject.AddComponent<T>(); }
	/// <summary>
	/// Looks up e among t's non-public nested types and parses v as one of its members; if e is not
	/// found there, Enum.Parse receives a null type and throws ArgumentNullException.
	/// </summary>
	static object Enum(Type t, string e, string v) { return System.Enum.Parse(t.GetNestedType(e, BindingFlags.NonPublic), v); }
	/// <summary>
	/// Passes when no captured log line begins with "Exception", so it catches errors the code
	/// under test logged instead of throwing.
	/// </summary>
	static void NoException() { Assert.DoesNotContain(Debug.Logs, l => l.StartsWith("Exception")); }

	// The sling: SetBall beside its GultiControl (held still: the drag is job 1's), the boat and its holder.
	static SetBall Sling()
	{
		// Assigned inside the Build callback and returned after it, so callers get the instance
		// the host created.
		SetBall sb = null;
		UnityHost.Build(() =>
		{
			new GameObject("Boat").tag = "Boat";
			new GameObject("holder") { tag = "Holder" }.transform.position = Vector3.up;
			sb = Make<SetBall>("Gulti");
			// Disabled so GultiControl's own per-frame code stays idle while its SelectedBall is
			// read.
			Add<GultiControl>(sb).enabled = false;
			// The order matters: PowerBall is the seventh name (index 6), and
			// Job10_ShotTakesOneOfTheKindOnTheSlingNeverBelowZero reads it back through
			// BallRepository.GetBallCount(6).
			sb.balls = "BeeBall DimBall GolaBall TrjBall SnowBall PathorBall PowerBall SpinBall ThreeBall TransparentBall TwoBall WoodBall"
				.Split(' ').Select(UnityHost.NewPrefab).ToArray();
		});
		// Three frames let the scripts' startup code run before a case calls into the sling.
		UnityHost.Frames(3);
		return sb;
	}

	[Fact]
	public void Job10_ShotTakesOneOfTheKindOnTheSlingNeverBelowZero()
	{
		// A stock of one, so the first shot drains it and the second checks the zero floor.
		EncryptedPlayerPrefs.SetInt("PowerBall", 1);
		SetBall sb = Sling();
		sb.SelectBall("PowerBall");
		GameObject ball = sb.GetComponent<GultiControl>().SelectedBall;
		// The chosen ball carries its kind as its name, the "Selected Ball" tag, and the holder's
		// position set in Sling (Vector3.up).
		Assert.Equal(("PowerBall", "Selected Ball", Vector3.up), (ball.name, ball.tag, ball.transform.position));
		GameManager.BallShooting();
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("PowerBall"));
		// With the stock at 0, a further shot must leave 0 rather than -1.
		GameManager.BallShooting(); // a shot with the stock already empty
		Assert.Equal(0, BallRepository.GetBallCount(6));
		NoException();
	}

	[Theory]
	[InlineData("BeeBall")] [InlineData("DimBall")] [InlineData("GolaBall")] [InlineData("TrjBall")]
	[InlineData("SnowBall")] [InlineData("PathorBall")] [InlineData("SpinBall")] [InlineData("ThreeBall")]
	[InlineData("TransparentBall")] [InlineData("TwoBall")] [InlineData("WoodBall")]
	public void Job10_GiftedKindIsSetAndCountedUnderItsOwnName(string kind)
	{
		// A stock of 2 means one shot leaves 1 under this kind's own key, which shows the gift
		// selected it and the count was taken from it.
		EncryptedPlayerPrefs.SetInt(kind, 2);
		Sling();
		GameManager.GiftBall(kind);
		GameManager.BallShooting();
		Assert.Equal((kind, 1), (GameObject.FindGameObjectWithTag("Selected Ball").name, EncryptedPlayerPrefs.GetInt(kind)));
	}

	[Fact]
	public void Job10_PickupAddsItsBallsOnlyWhenTheShotBallHitsIt()
	{
		UnlockBall pick = null; Rigidbody ball = null;
		UnityHost.Build(() =>
		{
			pick = Make<UnlockBall>("Pickup");
			Add<BoxCollider>(pick);
			// The pickup grants three ThreeBalls when collected.
			pick.ballToUnlock = UnlockBall.BallToUnlock.ThreeBall;
			pick.howMany = 3;
			Add<SphereCollider>(ball = Make<Rigidbody>("Ball", "Metal Ball"));
		});
		// Starting from 1, a collected pickup gives 1 + 3 = 4.
		EncryptedPlayerPrefs.SetInt("ThreeBall", 1);
		// The first pass uses a tag that must not collect (pick is still alive at the start of the
		// second pass); the second pass uses the shot ball's tag, which must.
		foreach (string tag in new[] { "Metal Ball", "Selected Ball" })
		{
			Assert.True(pick);
			ball.tag = tag;
			// Each pass drops the ball from two units up with no speed, so it falls onto the
			// pickup's box within the one simulated second.
			ball.transform.position = 2 * Vector3.up;
			ball.velocity = Vector3.zero;
			UnityHost.RunSeconds(1);
		}
		// A destroyed Unity object converts to false, so !pick confirms the pickup removed itself
		// after granting.
		Assert.True(EncryptedPlayerPrefs.GetInt("ThreeBall") == 4 && !pick);
	}

	[Fact]
	public void Job10_PacksPricesAndTutorialInfoShow()
	{
		Text pack = null, qty = null, price = null, title = null, info = null;
		Button item = null; BallsTutoUI tuto = null; Animator anim = null;
		UnityHost.Build(() =>
		{
			pack = Make<Text>("Pack");
			// Index 2 is expected to render as "50 Balls For 3500".
			Add<GetBallPrice>(pack).index = 2;
			item = Make<Button>("Item");
			var sic = Add<StoreItemButtonControl>(item);
			// Clicks cycle through these entries and wrap around: 5/$0.99, then 20/$2.5, then 5
			// again.
			sic.quantity = new[] { new QuantityControl { quantity = 5, price = 0.99f }, new QuantityControl { quantity = 20, price = 2.5f } };
			sic.quantityTxt = qty = Make<Text>();
			sic.priceTxt = price = Make<Text>();
			tuto = Make<BallsTutoUI>("Help");
			Set(tuto, "selectedBall", Enum(typeof(BallsTutoUI), "SelectedBall", "DimBall"));
			// DimBall is expected to select the entry at index 1, so index 0 is left blank to
			// prove the lookup does not just take the first entry.
			Set(tuto, "ballInfo", new[] { new BallInfo(), new BallInfo { title = "Egg", localizeKey = "Ball.DimBall.Info" } });
			Set(tuto, "ballLogo", Make<Image>());
			Set(tuto, "title", title = Make<Text>());
			Set(tuto, "info", info = Make<Text>());
			Set(tuto, "TutoAnim", anim = Make<Animator>());
		});
		UnityHost.Frame();
		Assert.Equal("50 Balls For 3500", pack.text);
		Assert.Equal("5 $0.99", qty.text + " " + price.text);
		item.onClick.Invoke();
		Assert.Equal("20 $2.5", qty.text + " " + price.text);
		item.onClick.Invoke();
		// The second click wraps the quantity back to 5, and the tutorial title comes from the
		// selected BallInfo entry.
		Assert.Equal("5 Egg", qty.text + " " + title.text);
		Assert.StartsWith("The Egg Ball", info.text);
		// Switching language re-reads the text through localizeKey, so the info text changes
		// without the UI being rebuilt.
		LanguageManager.Instance.ChangeLanguage("fr-FR");
		Assert.StartsWith("La balle Œuf", info.text);
		Assert.True(UiMemory.isShowingHelp);
		tuto.StartGame();
		// StartGame must clear the shared help flag and fire the animator's COME trigger.
		Assert.True(!UiMemory.isShowingHelp && anim.WasTriggered("COME"));
	}

	// Settings toggles wired to SoundUIController as the inspector wires them, a click, an ambience, the sling's fx.
	class Sound { public Toggle fx, track; public AudioSource amb, click, metal, rnd; }

	/// <summary>
	/// The blank clip is named after the host object and lasts the given seconds; playOnAwake is
	/// off so only the scripts start playback.
	/// </summary>
	static AudioSource Src(Component c, float seconds)
	{
		var a = Add<AudioSource>(c);
		a.playOnAwake = false;
		a.clip = AudioClip.CreateBlank(c.name, seconds);
		return a;
	}

	/// <summary>
	/// ambLoops lets Job12_SavedMuteHoldsOnTheNextLaunch use a non-looping ambience.
	/// </summary>
	static Sound SoundScene(bool ambLoops = true)
	{
		var s = new Sound();
		UnityHost.Build(() =>
		{
			var ui = Make<SoundUIController>("Settings");
			// On a first launch this makes IsFxOn true (checked in
			// Job12_SoundTogglesSaveAndMuteOrUnmute); with "Is Regular Download" already saved it
			// is left unset.
			Add<FirstTimeStatsLoader>(ui);
			Set(Add<ButtonClickAudio>(ui), "clickSource", s.click = Src(ui, 1));
			s.fx = Make<Toggle>("Fx");
			// Listeners pass the toggle itself, so the controller reads isOn from it rather than
			// from the event value.
			s.fx.onValueChanged.AddListener(_ => ui.ToggleFxSound(s.fx));
			Add<InitAudioFxButton>(s.fx);
			s.track = Make<Toggle>("Track");
			s.track.onValueChanged.AddListener(_ => ui.ToggleTrackSound(s.track));
			s.amb = Src(Make<SoundController>("Waves"), 30);
			s.amb.loop = ambLoops;
			// The sling's fx controller sits beside a disabled GultiControl; it sets the volume of
			// the metal ball's source, which reads 0 when muted and 1 when not.
			Add<GultiControl>(Make<AudioFxController>("Sling")).enabled = false;
			s.metal = Make<AudioSource>("Ball", "Metal Ball");
			s.rnd = Src(Make<RandomSound>("Gull"), 1);
		});
		UnityHost.Frame();
		return s;
	}

	[Fact]
	public void Job12_SoundTogglesSaveAndMuteOrUnmute()
	{
		Sound s = SoundScene();
		Assert.True(PlayerPrefsX.GetBool("IsFxOn") && s.amb.isPlaying);
		// The first pass mutes: IsFxOff is saved, the ambience stops, the metal volume is 0 and
		// the click does not play. The second pass unmutes, so playCount reaches exactly 1 because
		// the earlier click was silent.
		foreach (bool off in new[] { true, false })
		{
			s.fx.isOn = off;
			s.click.GetComponent<ButtonClickAudio>().ButtonClick();
			Assert.Equal((off, !off, off ? 0f : 1f, off ? 0 : 1), (PlayerPrefsX.GetBool("IsFxOff"), s.amb.isPlaying, s.metal.volume, s.click.playCount));
		}
		// The music toggle saves its own key, independent of the fx flag.
		s.track.isOn = true;
		Assert.True(PlayerPrefsX.GetBool("IsTrackOff"));
		NoException();
	}

	[Fact]
	public void Job12_SavedMuteHoldsOnTheNextLaunch()
	{
		PlayerPrefsX.SetBool("Is Regular Download", true);
		// Seeds a muted state as a previous launch would have saved it.
		PlayerPrefsX.SetBool("IsFxOff", true);
		Sound s = SoundScene(false);
		Assert.Equal((true, false, 0f, false), (s.fx.isOn, PlayerPrefsX.GetBool("IsFxOn"), s.metal.volume, s.amb.enabled)); // IsFxOn not seeded again
		// For 20 muted seconds the random gull sound must never play.
		UnityHost.RunSeconds(20);
		Assert.Equal(0, s.rnd.playCount);
		// Unmuting must re-enable the ambience and let RandomSound fire within the next 20
		// seconds.
		s.fx.isOn = false;
		UnityHost.RunSeconds(20);
		Assert.True(s.rnd.playCount > 0 && s.amb.enabled);
		NoException();
	}

	[Fact]
	public void Job12_ResumeAfterMutingInPauseStaysSilent()
	{
		Sound s = SoundScene();
		GameManager.PauseButtonClick();
		Assert.True(s.amb.isPaused);
		// Muting while paused must win over the later resume, so the paused ambience stays stopped
		// until sound is turned back on.
		s.fx.isOn = true; // muted while paused
		GameManager.ResumeButtonClick();
		Assert.False(s.amb.isPlaying);
		s.fx.isOn = false;
		Assert.True(s.amb.isPlaying);
	}

	/// <summary>
	/// The pause button and inventory window are what the store and share actions hide or show.
	/// </summary>
	static UIMenu Menu()
	{
		UIMenu m = Make<UIMenu>("UI");
		m.pauseButton = new GameObject("Pause");
		m.inventoryWindow = Make<Animator>("Inventory").gameObject;
		return m;
	}

	// The level's store: InAppController, the restore button, the purchase notice, the menu and the loader.
	static GameObject StoreScene(out UIMenu menu)
	{
		// Resets the private static flag so each scene starts store setup again; without it, setup
		// from an earlier case would skip the "Store Initialization Succeeded" message.
		typeof(StoreManagerOSX).GetField("isInitialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false); // a fresh launch
		GameObject notice = null; UIMenu m = null;
		// Registers the home scene so the loader's scene change can complete.
		UnityHost.BuildScenes.Add("homescreen");
		UnityHost.Build(() =>
		{
			Make<StoreButtonEvents>("Restore");
			Make<InAppController>("InApp");
			// The notice starts active; a completed purchase is expected to deactivate it.
			notice = new GameObject("Notice", typeof(HidePurchaseNotification));
			m = Menu();
			var gn = Make<GameNameController>("Loader");
			gn.screenCover = Make<Image>("Cover").gameObject;
			gn.progress = new GameObject("Progress").transform;
		});
		UnityHost.Frame();
		menu = m;
		return notice;
	}

	[Fact]
	public void Job16_PaidCoinsAreGrantedThenTheNoticeHidesAndHomeLoads()
	{
		GameObject notice = StoreScene(out _);
		Assert.Equal("Store Initialization Succeeded", OSXMessage.Last.message);
		OSXInAppPurchaseManager.MarkPaid(StoreManagerOSX.SKU_COINS_50, true);
		StoreManagerOSX.buyItem(StoreManagerOSX.SKU_COINS_50);
		// Coin packs grant 1000 points per coin: 50 gives 50000, and the theory data shows 10
		// giving 10000 and 5000 giving 5000000.
		Assert.Equal((50000, false), (Player.GetScore(), notice.activeSelf));
		// Waits up to 300 frames for the loader to switch to the home scene.
		Assert.True(UnityHost.RunUntil(() => SceneManager.GetActiveScene().name == "homescreen", 300));
		Assert.Equal("homescreen", EncryptedPlayerPrefs.GetString("Last Played Level"));
		NoException();
	}

	[Fact]
	public void Job16_UnpaidPurchaseGrantsNothingYetCompletes()
	{
		GameObject notice = StoreScene(out _);
		// Nothing was marked paid, so the transaction ends Failed, no theme key is written and no
		// coins are added, yet the notice is still hidden.
		StoreManagerOSX.buyItem(StoreManagerOSX.SKU_THEME_01);
		Assert.Equal(OSXInAppPurchaseState.Failed, OSXInAppPurchaseManager.instance.Transactions.Single().state);
		Assert.Equal(("", 0, false), (EncryptedPlayerPrefs.GetString(Strings.themeKeys[0]), Player.GetScore(), notice.activeSelf));
	}

	[Theory]
	[InlineData(StoreManagerOSX.SKU_COINS_10, 10000, -1)]
	[InlineData(StoreManagerOSX.SKU_COINS_5000, 5000000, -1)]
	[InlineData(StoreManagerOSX.SKU_THEME_01, 0, 0)]
	[InlineData(StoreManagerOSX.SKU_THEME_10, 0, 9)]
	public void Job16_EachPaidProductGrantsItsOwnGoods(string sku, int coins, int theme)
	{
		StoreScene(out _);
		OSXInAppPurchaseManager.MarkPaid(sku);
		StoreManagerOSX.buyItem(sku);
		Assert.Equal(coins, Player.GetScore());
		// Only the expected slot may hold its unlocked value; every other slot must differ from
		// its value.
		for (int i = 0; i < 10; i++)
			Assert.Equal(i == theme, EncryptedPlayerPrefs.GetString(Strings.themeKeys[i]) == Strings.themeValues[i]);
	}

	[Fact]
	public void Job16_RestoreReturnsPaidThemesButNotCoins()
	{
		StoreScene(out _);
		OSXInAppPurchaseManager.MarkPaid(StoreManagerOSX.SKU_THEME_03);
		OSXInAppPurchaseManager.MarkPaid(StoreManagerOSX.SKU_COINS_10, true);
		GameObject.Find("Restore").GetComponent<StoreButtonEvents>().RestorePurchases();
		// THEME_03 restores into slot 2; the coin pack is not granted again, so the score stays 0.
		Assert.Equal((Strings.themeValues[2], 0, "Restore Success"), (EncryptedPlayerPrefs.GetString(Strings.themeKeys[2]), Player.GetScore(), OSXMessage.Last.message));
	}

	[Fact]
	public void Job16_StoreWindowOpensFrozenAndClosesWithEscape()
	{
		StoreScene(out UIMenu menu);
		ScrollRect scroll = null; GameObject[] groups = null; Toggle birds = null; Text price = null; StoreClose close = null;
		UnityHost.Build(() =>
		{
			close = Make<StoreClose>("Store Window");
			scroll = Make<ScrollRect>();
			groups = new[] { new GameObject("Carts", typeof(RectTransform)), new GameObject("Birds", typeof(RectTransform)) };
			var ts = Add<ToggleScroll>(scroll);
			Set(ts, "scrollGroups", groups);
			Set(ts, "scroll", scroll);
			birds = Make<Toggle>("ToggleBird");
			birds.onValueChanged.AddListener(_ => ts.Toggled(birds));
			price = Make<Text>();
			Set(Add<ShowInappPrice>(price), "skuIndex", 1);
		});
		// Opening the store freezes time and hides the pause button.
		menu.ButtonStoreClick(true);
		Assert.Equal((0f, false), (Time.timeScale, menu.pauseButton.activeSelf));
		// The toggle shows only the Birds group and points the ScrollRect's content at it.
		birds.isOn = true;
		Assert.True(!groups[0].activeSelf && groups[1].activeSelf && scroll.content == groups[1].transform);
		UnityHost.Frames(3); // no inventory yet
		// skuIndex 1 selects the second product, so the label shows $1.99.
		AndroidInAppPurchaseManager.Instance.LoadInventory(new AndroidProduct("a", "$0.99"), new AndroidProduct("b", "$1.99"));
		UnityHost.Frame();
		Assert.Equal("Buy Now\n$1.99", price.text);
		// Escape must undo the opening: time scale back to 1, pause button shown, orientation back
		// to auto-rotation, window hidden.
		Input.PressKey(KeyCode.Escape);
		UnityHost.Frame();
		Assert.Equal((1f, true), (Time.timeScale, menu.pauseButton.activeSelf));
		Assert.Equal((ScreenOrientation.AutoRotation, false), (Screen.orientation, close.gameObject.activeSelf));
	}

	[Fact]
	public void Job16_PurchaseAnimationStopsAfterFiveSeconds()
	{
		Animator anim = null;
		UnityHost.Build(() => Add<StopPurchaseAnimation>(anim = Make<Animator>()));
		anim.SetBool("COME", true);
		UnityHost.Frame();
		anim.GetComponent<StopPurchaseAnimation>().StopAnimation();
		// At 4.9 seconds the flag must still be set, and by 5.1 seconds it must be cleared, which
		// brackets the five-second delay.
		UnityHost.RunSeconds(4.9f);
		bool before = anim.GetBool("COME");
		UnityHost.RunSeconds(0.2f);
		Assert.True(before && !anim.GetBool("COME"));
	}

	[Fact]
	public void Job16_SwipeAndCategoryTogglesSnapToWholePages()
	{
		Scrollbar bar = null; SwipeDetector sw = null; Toggle[] cats = null;
		UnityHost.Build(() =>
		{
			bar = Make<Scrollbar>("Balls");
			sw = Add<SwipeDetector>(bar);
			sw.ballCategory = cats = new[] { Make<Toggle>(), Make<Toggle>(), Make<Toggle>() };
		});
		UnityHost.Frame();
		cats[2].isOn = true;
		sw.SwipeToCategory(2);
		UnityHost.RunSeconds(2);
		// The asserts imply one page is 0.125 of the bar: category 2 snaps to 0.25, category 1 to
		// 0.125 and category 0 to 0.
		Assert.Equal(0.25f, bar.value);
		Input.mousePosition = new Vector3(600, 300, 0);
		Input.SetTouches(new Touch { phase = TouchPhase.Began });
		UnityHost.Frame();
		// After a 200-pixel leftward swipe from x=600 to x=400, with the bar dragged to 0.2, the
		// bar snaps to the nearest page, 0.125, and category 1's toggle turns on.
		bar.value = 0.2f; // dragged back
		Input.mousePosition = new Vector3(400, 300, 0);
		Input.SetTouches(new Touch { phase = TouchPhase.Ended });
		UnityHost.Frame();
		sw.Swipe();
		UnityHost.RunSeconds(2);
		Assert.True(bar.value == 0.125f && cats[1].isOn);
		Input.SetTouches(new Touch { phase = TouchPhase.Began });
		UnityHost.Frame();
		// This swipe starts at x=400 and ends at x=600.
		Input.mousePosition = new Vector3(600, 300, 0); // a long swipe that moved no page
		Input.SetTouches(new Touch { phase = TouchPhase.Ended });
		UnityHost.Frame();
		sw.Swipe();
		UnityHost.RunSeconds(2);
		cats[0].isOn = true;
		sw.SwipeToCategory(0);
		UnityHost.RunSeconds(2);
		Assert.Equal(0f, bar.value);
	}

	[Fact]
	public void Job17_SharesCarryFreedBirdsAndRewardsGreyTheirButton()
	{
		BirdCounter.IncreaseFreeBirdCount();
		BirdCounter.IncreaseFreeBirdCount();
		UIMenu menu = null; InputField body = null; GameObject mail = null;
		UnityHost.Build(() =>
		{
			Make<SocialControl>("Social");
			menu = Menu();
			Set(menu, "messageBody", body = Make<InputField>());
			Set(menu, "mailWindow", mail = new GameObject("Mail"));
		});
		UnityHost.Frame();
		menu.OpenFacebook();
		AndroidShare fb = AndroidSocialGate.LastShare;
		Assert.True(fb.Message.Contains("I rescued 2 birds.") && fb.PackageNamePattern == "facebook.katana");
		menu.OpenTwitter();
		body.text = "Great game";
		menu.ButtonSendMail();
		// After the Twitter share the last share targets the "twi" pattern; sending mail carries
		// the typed body and closes the mail window.
		Assert.Equal(("twi", "Great game", false), (AndroidSocialGate.LastShare.PackageNamePattern, UM_ShareUtility.LastMail.Body, mail.activeSelf));
		menu.LikeGame();
		new GameObject().AddComponent<SoundUIController>().PlayYoutubePromo();
		var home = new GameObject().AddComponent<StartUI>();
		home.Dallevan();
		home.Favorite();
		// One URL each from LikeGame, PlayYoutubePromo, Dallevan and Favorite.
		Assert.Equal(4, Application.OpenedUrls.Count);

		new GameObject().AddComponent<SocialRewards>().ButtonFbLike(null);
		// The like reward adds 1000 points, and a FaceBook button built afterwards starts greyed
		// (alpha 0.5) and not clickable, while Twitter's stays clickable.
		Assert.Equal(1000, Player.GetScore());
		Button like = RewardButton("FaceBook");
		Assert.Equal((false, 0.5f, true), (like.interactable, like.GetComponent<Image>().color.a, RewardButton("Twitter").interactable));
	}

	/// <summary>
	/// Each call builds a fresh button, so its SocialButtonActive reads the saved reward state as
	/// it stands at that moment.
	/// </summary>
	static Button RewardButton(string type)
	{
		Button b = null;
		UnityHost.Build(() =>
		{
			b = Make<Button>(type);
			Add<Image>(b);
			var sba = Add<SocialButtonActive>(b);
			Set(sba, "buttonType", Enum(typeof(SocialButtonActive), "ButtonType", type));
			Set(sba, "thisButton", b);
		});
		return b;
	}

	/// <summary>
	/// The rows bracket each wait: Youtube comes back between 6.9 and 7.1 hours, DailyVideo between
	/// 0.9 and 1.1 hours.
	/// </summary>
	[Theory]
	[InlineData("Youtube", 6.9, false)]
	[InlineData("Youtube", 7.1, true)]
	[InlineData("DailyVideo", 0.9, false)]
	[InlineData("DailyVideo", 1.1, true)]
	[InlineData("DailyVideo", -1, true)] // an unreadable saved time leaves the button on
	public void Job17_TimedRewardsComeBackAfterTheirWait(string type, double hoursAgo, bool back)
	{
		bool yt = type == "Youtube";
		var rewards = new GameObject().AddComponent<SocialRewards>();
		if (yt) rewards.ButtonYoutube(null); else rewards.ButtonDailyVideo();
		Assert.False(RewardButton(type).interactable);
		// A negative hoursAgo stores text that is not a date, so the button must come back on
		// rather than throw.
		string key = yt ? Strings.VIDEO_YOUTUBE_PLAYED : Strings.VIDEO_DAILY_PLAYED, played = hoursAgo < 0 ? "soon" : DateTime.UtcNow.AddHours(-hoursAgo).ToString();
		EncryptedPlayerPrefs.SetString(key, played);
		Assert.Equal(back, RewardButton(type).interactable);
		Assert.Equal(played, EncryptedPlayerPrefs.GetString(key)); // a visit does not restart the wait
	}

	[Fact]
	public void Job18_AdSdkStartsWithAppContextAndReadsAdErrors()
	{
		var activity = com.unity3d.player.UnityPlayer.currentActivity;
		AdSDK.start();
		// start must record the current activity's application context.
		Assert.True(Sdk.MediationSdk.started && Sdk.MediationSdk.context == activity.getApplicationContext());
		var ad = new Interstitial();
		// The wrapped Java ad must be built against the current activity itself.
		Assert.Same(activity, Get<Sdk.InterstitialAd>(Get<AndroidJavaObject>(ad, "mAndroidAd"), "target").activity);
		ad.Dispose();
		// Disposing a second time must not throw.
		ad.Dispose(); // disposed twice
		AdError error = new AdErrorProxy(new AndroidJavaObject("com.ucweb.union.ads.mediation.AdError", AdError.ERROR_CODE_NO_FILL, "no fill"));
		// The proxy reads the code and message back from the Java object; ERROR_CODE_NO_FILL is
		// 1001.
		Assert.Equal((1001, "no fill"), (error.getErrorCode(), error.getErrorMsg()));
	}

	[Fact]
	public void Job18_IAdBannerOutlivesASceneLoadOnlyWhenKept()
	{
		IAd kept = null, dropped = null;
		// kept keeps the component's default dontDestroy value; only dropped turns it off.
		UnityHost.Build(() => { kept = Make<IAd>(); dropped = Make<IAd>(); dropped.dontDestroy = false; });
		UnityHost.Frame();
		SceneManager.LoadScene("next");
		UnityHost.Frame();
		Assert.True(kept && !dropped);
	}

	/// <summary>
	/// Queues a click on the labelled GUI button, then runs one frame so OnGUI can handle it.
	/// </summary>
	static void Click(string label) { GUI.QueueClick(label); UnityHost.Frame(); }

	[Fact]
	public void Job19_DemoButtonsDriveThePaymentSdkOnAndroid()
	{
		// The demo calls the payment SDK only on Android; the next case leaves the platform unset.
		Application.platform = RuntimePlatform.Android;
		SDKUnityCore.SetProducts("Gems", "Coins");
		UnityHost.Build(() => Make<Demo>());
		Click("InitSDK");
		// The init request sends empty app id and keys.
		Assert.Equal("{\"appId\":\"\",\"priKey\":\"\",\"pubKey\":\"\"}", SDKUnityCore.InitJson);
		Click("Start Pay");
		Assert.Equal("{\"appName\":\"unity demo\"}", SDKUnityCore.LastPayJson);
		// An unpaid result and a single pay call are expected from one "Start Pay" click.
		Assert.Equal((SDKUnityCore.Unpaid, 1), (SDKUnityCore.LastPayResult, SDKUnityCore.PayCount));
		Click("Get ProductList");
		Click("Exit");
		Assert.True(SDKUnityCore.Exited && Debug.Logs.Contains("Get ProductName:Coins"));
	}

	[Fact]
	public void Job19_DemoOffAndroidOnlyLogs()
	{
		UnityHost.Build(() => Make<Demo>());
		foreach (string b in new[] { "InitSDK", "Start Pay", "Get ProductList", "Exit" }) Click(b);
		// Off Android, three buttons log a message ending in "!" and "Get ProductList" logs none.
		Assert.Equal(new[] { "Start InitSDK!", "Start Pay!", "Exit!" }, Debug.Logs.Where(l => l.EndsWith("!")));
		Assert.Equal((false, 0, false), (SDKUnityCore.Initialized, SDKUnityCore.PayCount, SDKUnityCore.Exited));
		// Every queued label must have matched a drawn button.
		Assert.Empty(GUI.UnhandledClicks);
	}
}
