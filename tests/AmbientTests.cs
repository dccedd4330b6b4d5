// Jobs 21 (screen and UI layout), 22 (ambient motion, self-removing effects), 23 (small utilities).
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class AmbientTests : HostTest
{
	/// <summary>
	/// Adds a second component beside one that Make already created, so a script under test lands
	/// on the same GameObject as the component it works on.
	/// </summary>
	static T On<T>(Component c) where T : Component { return c.gameObject.AddComponent<T>(); }
	/// <summary>
	/// True once the object has been destroyed, because destroyed objects compare equal to null
	/// through Object's == operator; a plain reference check would stay false.
	/// </summary>
	static bool Gone(Object o) { return o == null; }
	/// <summary>
	/// The position is set after parenting, so x is a world coordinate; ABMovement gets one of
	/// these triggers as each end of its walk.
	/// </summary>
	static Transform Marker(Transform parent, float x)
	{
		var c = Make<BoxCollider>("Marker", null, parent);
		c.isTrigger = true;
		c.transform.position = new Vector3(x, 0f, 0f);
		return c.transform;
	}

	[Fact]
	public void Job21_LayoutFitsTheScreenAndDressesTheUI()
	{
		RectTransform panel = null; Transform bg = null; GameObject off = null, dots = null, toggle = null;
		Image pic = null, icon = null; ScrollRect scroll = null; Renderer fx = null, quad = null; GUIText fps = null; TrajectoryButton tb = null;
		var sprites = new[] { new Sprite(), new Sprite() };
		var asset = new Material((Shader)null);
		// Stored before Build, so TrajectoryButton starts with the trajectory shown; the assertion
		// on dots and toggle below depends on this.
		EncryptedPlayerPrefs.SetString("Is Trajectory On", "Yes");
		UnityHost.Build(() =>
		{
			Make<Camera>("Main", "MainCamera");
			panel = Make<RectTransform>("Panel"); On<AspectCorrection>(panel);
			bg = Make<BgPosSet>().transform; bg.localPosition = Vector3.one;
			var ext = Make<ExtendSprite>();
			Make<SpriteRenderer>("On", null, ext.transform);
			var hid = Make<SpriteRenderer>("Off", null, ext.transform); hid.enabled = false; off = hid.gameObject;
			pic = Make<Image>(); On<RandomImage>(pic).images = sprites;
			scroll = Make<ScrollRect>(); scroll.scrollSensitivity = 20f; On<ScrollSpeedController>(scroll).scroll = scroll;
			icon = Make<Image>(); var sw = On<SwitchGCGPIcon>(icon); sw.gameCenterIcon = sprites[0]; sw.googlePlayGamesIcon = sprites[1];
			fx = Make<Renderer>("Fx"); On<ParticleSystem>(fx); On<FrontParticle>(fx);
			quad = Make<MeshRenderer>(); quad.sharedMaterial = asset; On<SetRenderQueue>(quad).renderQueue = 3100;
			fps = Make<GUIText>(); On<FrameRate>(fps);
			dots = new GameObject("Dots") { tag = "Trajectory" }; toggle = new GameObject("Toggle");
			tb = Make<TrajectoryButton>(); tb.toggle = toggle;
		});
		// Five frames give each script its Start and first updates before the layout is read.
		UnityHost.Frames(5);
		Assert.Equal(1152f, panel.sizeDelta.x, 1);
		Assert.Equal(644f, panel.sizeDelta.y);
		Screen.SetResolution(600, 400, false); // the window shrinks at run time: refitted within half a second
		UnityHost.RunSeconds(0.6f);
		// The 600x400 request is expected to be raised to the 640x480 minimum.
		Assert.Equal((640, 480), (Screen.width, Screen.height));
		// 648 * 640 / 480 = 864, the same width rule that Job21_ScreenBands checks for every band.
		Assert.Equal(864f, panel.sizeDelta.x, 1);
		// The (1, 1, 1) set at build time is expected to be replaced by (0, 0, 101).
		Assert.Equal(new Vector3(0f, 0f, 101f), bg.localPosition);
		// The child whose SpriteRenderer was disabled is expected to have its whole GameObject
		// switched off, while the enabled sibling stays.
		Assert.False(off.activeSelf);
		Assert.Contains(pic.sprite, sprites);
		// The sensitivity of 20 set in Build is expected to be reset to 1.
		Assert.Equal(1f, scroll.scrollSensitivity);
		// The Google Play Games sprite is expected rather than the Game Center one.
		Assert.Same(sprites[1], icon.sprite);
		Assert.Equal(("Foreground", 10), (fx.sortingLayerName, fx.sortingOrder));
		// Read after the frames: the quad now holds a material of its own, not the shared asset.
		Material own = quad.sharedMaterial;
		// Only the quad's own copy takes queue 3100, and the asset keeps 2000.
		Assert.Equal((3100, 2000), (own.renderQueue, asset.renderQueue));
		Assert.Equal("60FPS", fps.text);
		Assert.True(dots.activeSelf && toggle.activeSelf);
		tb.ToggleTrajectory();
		Assert.False(dots.activeSelf || toggle.activeSelf);
		Assert.Equal("No", EncryptedPlayerPrefs.GetString("Is Trajectory On"));
		// Destroy takes effect at the end of a frame, so one Frame is run before checking that the
		// per-renderer material went with its object while the asset survived.
		Object.Destroy(quad.gameObject);
		UnityHost.Frame();
		Assert.True(Gone(own) && !Gone(asset));
	}

	[Theory]
	[InlineData(600, 400, 640, 480, 5f)]      // below 640x480
	[InlineData(1000, 800, 1000, 660, 5f)]    // narrower than 4:3
	[InlineData(720, 1280, 720, 475, 1.35f)]  // portrait: the UI camera is pulled in too
	public void Job21_ScreenBands(int w, int h, int fitW, int fitH, float uiSize)
	{
		// Set before Build so the scripts see the requested size from their first frame.
		Screen.SetResolution(w, h, false);
		RectTransform panel = null; Camera ui = null;
		UnityHost.Build(() =>
		{
			Make<Camera>("Main", "MainCamera");
			panel = Make<RectTransform>("Panel"); On<AspectCorrection>(panel);
			ui = Make<Camera>("UI"); On<UICamAspect>(ui);
		});
		UnityHost.Frames(5);
		Assert.Equal((fitW, fitH), (Screen.width, Screen.height));
		// Worked width for 1000x660: 648 * 1000 / 660 ≈ 981.8; one decimal place of tolerance
		// absorbs the rounding.
		Assert.Equal(648f * fitW / fitH, panel.sizeDelta.x, 1);
		Assert.Equal(uiSize, ui.orthographicSize);
		// Only the pulled-in portrait camera, with size 1.35, is expected to be raised to y = 352;
		// the others stay at 0.
		Assert.Equal(uiSize < 5f ? 352f : 0f, ui.transform.position.y);
	}

	[Fact]
	public void Job21_RenderQueueOnObjectWithoutRendererIsIgnored()
	{
		// SetRenderQueue stands on an object with no Renderer; the test passes if no "Exception"
		// line is logged.
		UnityHost.Build(() => Make<SetRenderQueue>());
		UnityHost.Frames(2);
		Assert.DoesNotContain(Debug.Logs, l => l.StartsWith("Exception"));
	}

	[Fact]
	public void Job22_AnimationsGetTheirOwnPace()
	{
		Animation legacy = null, back = null; Animator mec = null, rev = null, late = null, wait = null, mush = null; AudioSource song = null;
		UnityHost.Build(() =>
		{
			legacy = Make<Animation>(); legacy.AddState("A", 1f); legacy.AddState("B", 1f); On<AnimationSpeed>(legacy);
			mec = Make<Animator>(); On<AnimationSpeed>(mec);
			back = Make<Animation>(); back.AddState("A", 1f); On<AnimationReverse>(back);
			rev = Make<Animator>(); On<AnimationReverse>(rev);
			late = Make<Animator>(); late.enabled = false; On<AnimationOffset>(late);
			wait = Make<Animator>(); wait.enabled = false; song = On<AudioSource>(wait); song.enabled = false;
			song.clip = AudioClip.CreateBlank("Song", 9f); On<AnimationWait>(wait);
			mush = Make<Animator>(); var m = On<MushroomController>(mush); m.speed = 2f; m.dulbe = m.uthbeBosbe = true;
		});
		// After one frame, each script is expected to have picked its own speed within the ranges
		// below; reversed ones get negative speeds.
		UnityHost.Frame();
		foreach (AnimationState s in legacy) Assert.InRange(s.speed, 0.3f, 0.8f);
		Assert.InRange(mec.speed, 0.2f, 0.3f);
		foreach (AnimationState s in back) Assert.InRange(s.speed, -0.5f, -0.3f);
		Assert.InRange(rev.speed, -0.3f, -0.2f);
		Assert.Equal(2f, mush.speed);
		// The MushroomController fields dulbe and uthbeBosbe are expected to set the Animator
		// bools "dulbe" and "bosbe".
		Assert.True(mush.GetBool("dulbe") && mush.GetBool("bosbe"));
		// The Animator disabled at build time must be switched on by AnimationOffset within 20
		// frames.
		Assert.True(UnityHost.RunUntil(() => late.enabled, 20));
		Assert.Equal(0f, late.speed); // frozen, then wound back up
		Assert.False(wait.enabled || song.isPlaying);
		UnityHost.RunSeconds(5f);
		Assert.Equal(1f, late.speed);
		// After five more seconds, the waiting Animator and its song are expected to start
		// together.
		Assert.True(wait.enabled && song.isPlaying);
	}

	[Theory]
	[InlineData(10f, false, 7f)]    // forwards: length 10 - 0.3 * y
	[InlineData(10f, true, 3f)]     // reverse: 0.3 * y
	[InlineData(2000f, false, 0.03f)] // above 1500: left playing, 2 frames since Start
	public void Job22_HalfReverseFollowsHeight(float y, bool reverse, float time)
	{
		Animation anim = null;
		UnityHost.Build(() =>
		{
			anim = Make<Animation>(); anim.AddState("Fly", 10f); anim.transform.position = new Vector3(0f, y, 0f);
			On<AnimationHalfReverse>(anim).playReverse = reverse;
		});
		// Three frames let Start pick the time and direction before anim["Fly"].time is read to
		// two decimals.
		UnityHost.Frames(3);
		Assert.Equal(time, anim["Fly"].time, 2);
	}

	[Fact]
	public void Job22_MoversTweenTurnAndBounce()
	{
		Transform bang = null, up = null, turn = null, spin = null, walker = null; Rigidbody2D bird = null;
		UnityHost.Build(() =>
		{
			bang = Make<BangRotation>().transform;
			var m = Make<ITweenMoRe>(); m.axis = ITweenMoRe.Axis.y; m.value = 4f; up = m.transform;
			var r = Make<ITweenMoRe>(); r.transition = ITweenMoRe.Transition.RotateTo; r.axis = ITweenMoRe.Axis.z; r.value = 90f; turn = r.transform;
			spin = Make<MC_AutoRotate>().transform; spin.GetComponent<MC_AutoRotate>().rotation = new Vector3(0f, 90f, 0f);
			var ab = Make<ABMovement>(); walker = ab.transform; On<Rigidbody>(ab).isKinematic = true; On<BoxCollider>(ab);
			ab.initMarker = Marker(walker, -3f); ab.finishMarker = Marker(walker, 3f);
			Set(ab, "flipX", true); Set(ab, "wait", 1f);
			bird = Make<Rigidbody2D>("Bird"); On<BoxCollider2D>(bird); On<BirdFly>(bird); bird.transform.position = new Vector3(100f, 2f, 0f);
			var ground = Make<BoxCollider2D>("Ground", "Respawn"); ground.size = new Vector2(10f, 1f); ground.transform.position = new Vector3(100f, 0f, 0f);
		});
		// Waits for the looping punch to turn the object before timing the other movers.
		Assert.True(UnityHost.RunUntil(() => bang.localEulerAngles.z != 0f, 60));
		// Subtracting Time.time brings the clock to 0.5 s however many frames the wait took, so
		// the tween checks below sample half a second.
		UnityHost.RunSeconds(0.5f - Time.time);
		Assert.Equal(2f, up.position.y, 1);      // half way up a 1 s ping-pong
		// RotateTo 90 on z is expected to be half way, at 45 degrees, after 0.5 s.
		Assert.Equal(45f, turn.localEulerAngles.z, 0);
		// A rotation of 90 per second on y gives 0.5 * 90 = 45 degrees.
		Assert.Equal(45f, spin.eulerAngles.y, 0);
		Assert.Equal(-1f, walker.localScale.x);  // reached the finish marker: flipped and held
		Assert.Equal(2f, walker.position.x, 1);
		UnityHost.RunSeconds(0.5f);
		Assert.Equal(-1f, walker.localScale.x);  // the marker coming back is no second hit
		Assert.Equal(2f, walker.position.x, 1);
		// The bird's 1x1 box starts with its bottom at y 1.5, and the ground's top is at 0.5. A
		// fall of 1 unit under gravity 9.81 takes about 0.45 s, so by 1 s it has hit the ground
		// tagged Respawn. BirdFly is expected to have launched it upward at more than 100 and
		// flipped it.
		Assert.True(bird.velocity.y > 100f && bird.transform.localScale.x == -1f);
		UnityHost.RunSeconds(2f);
		Assert.Equal(1f, walker.localScale.x);
		// After two more seconds the walker is expected back at x ≈ -2 with its scale unflipped.
		Assert.Equal(-2f, walker.position.x, 1);
		Assert.NotNull(bang.GetComponent<iTween>()); // looping punch never ends
	}

	/// <summary>
	/// A blank clip of the given length lets a self-removing sound script time its end; the
	/// returned object is what Gone watches.
	/// </summary>
	static GameObject Sound<T>(float seconds) where T : Component
	{
		var a = Make<AudioSource>(); a.clip = AudioClip.CreateBlank("Fx", seconds); On<T>(a);
		return a.gameObject;
	}

	[Fact]
	public void Job22_EffectsRemoveThemselvesWhenDone()
	{
		GameObject die = null, kill3d = null, sparks = null, debris = null; AudioSource late = null, amb = null;
		GameObject smoke = UnityHost.NewPrefab("Smoke");
		UnityHost.Build(() =>
		{
			die = Sound<AudioDie>(1f); kill3d = Sound<Kill3DAudio>(1f);
			var ps = Make<ParticleSystem>(); ps.loop = false; ps.duration = 1f; On<KillParticle>(ps); sparks = ps.gameObject;
			var k = Make<KillYourself>(); k.fx = smoke; k.transform.position = Vector3.up; debris = k.gameObject;
			late = Make<AudioSource>(); late.playOnAwake = false; late.clip = AudioClip.CreateBlank("Chirp", 5f); On<AudioPlayDelay>(late);
			amb = Make<AudioSource>(); amb.enabled = false; amb.loop = true; amb.clip = AudioClip.CreateBlank("Wind", 9f); On<SoundOffset>(amb);
		});
		// At 0.9 s the 1 s sounds must still exist; by 1.1 s both must be gone.
		UnityHost.RunSeconds(0.9f);
		Assert.False(Gone(die) || Gone(kill3d));
		// The disabled looping ambient source is expected to be enabled and playing within 0.9 s.
		Assert.True(amb.enabled && amb.isPlaying);
		UnityHost.RunSeconds(0.2f);
		Assert.True(Gone(die) && Gone(kill3d));
		UnityHost.RunSeconds(1.3f);
		// By 2.4 s the source with playOnAwake off is expected to have been started by
		// AudioPlayDelay.
		Assert.True(late.isPlaying);
		Assert.False(Gone(sparks) || Gone(debris)); // particles get 2 s more to fade
		UnityHost.RunSeconds(0.8f);
		// The 1 s particle system plus its 2 s fade is gone by 3.2 s.
		Assert.True(Gone(sparks));
		UnityHost.RunSeconds(2.5f);
		Assert.True(Gone(debris));
		// The debris is gone by 5.7 s and has left a Smoke copy at its position; StartsWith
		// accepts any suffix added to the copy's name.
		Assert.Contains(Object.FindObjectsOfType<Transform>(), t => t.name.StartsWith("Smoke") && t.position == Vector3.up);
	}

	[Theory]
	[InlineData(false, 1)]
	[InlineData(true, 0)] // a wish bird is out: the blast does not end the turn
	public void Job22_BlastEndsTheTurnUnlessAWishBirdIsOut(bool wishBird, int turnsEnded)
	{
		// Counts OnBallDied calls. The handler and the static wish-bird flag are both reset before
		// the asserts, so a failing assert cannot leave them set for other tests.
		int died = 0; GameManager.BallState count = () => died++;
		GameManager.OnBallDied += count;
		WishBirdGenerator.hasGeneratedWishBird = wishBird;
		ParticleSystem blast = null;
		UnityHost.Build(() => { blast = Make<ParticleSystem>(); blast.loop = false; blast.duration = 1f; On<BlastEffectController>(blast); });
		UnityHost.RunSeconds(0.9f);
		// Sampled at 0.9 s: the 1 s blast must still exist then and be gone by 1.1 s.
		bool alive = !Gone(blast);
		UnityHost.RunSeconds(0.2f);
		GameManager.OnBallDied -= count;
		WishBirdGenerator.hasGeneratedWishBird = false;
		Assert.Equal(turnsEnded, died);
		Assert.True(alive && Gone(blast));
	}

	[Fact]
	public void Job22_KillParticleWithoutParticlesLeavesItsObject()
	{
		GameObject go = null;
		UnityHost.Build(() => go = Make<KillParticle>().gameObject);
		// With no ParticleSystem to wait on, KillParticle is expected to leave its object in place
		// and log no exception.
		UnityHost.RunSeconds(3f);
		Assert.False(Gone(go));
		Assert.DoesNotContain(Debug.Logs, l => l.StartsWith("Exception"));
	}

	[Fact]
	public void Job23_UtilitiesDoAsTheirCodeSays()
	{
		new Todo().PrintToDo(); // only the items not marked done with "="
		var open = new[] { "initial ball count reset", "ball other hit sound missing", "wrong jar sound missing", "wish bird - disable" };
		// Debug.Logs must equal exactly these four cyan-wrapped messages, in this order.
		Assert.Equal(open.Select(t => "<color=cyan>\n" + t + "</color>"), Debug.Logs);
		// Every scene loaded from now on is built with one fresh GameMemory.
		UnityHost.SceneBuilder = n => Make<GameMemory>();
		SceneManager.LoadScene("Level");
		GameMemory.SetAllPowerBall();
		Assert.True(GameMemory.IsAllPowerBall());
		GameMemory.SetAllNormalBall();
		Assert.False(GameMemory.IsAllPowerBall());
		GameMemory.SetAllPowerBall();
		SceneManager.LoadScene("Level"); // the next scene's memory woke last: fresh
		Assert.False(GameMemory.IsAllPowerBall());
		// WsaTileManager gets a 4x4 texture in its texture field before it starts; the test only
		// checks that no exception is logged.
		UnityHost.Build(() => Set(Make<WsaTileManager>(), "texture", new Texture2D(4, 4)));
		UnityHost.Frames(2);
		Assert.DoesNotContain(Debug.Logs, l => l.StartsWith("Exception"));
	}
}
