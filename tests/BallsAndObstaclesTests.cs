// Jobs 3 (obstacles, enemies, pickups), 7 (special balls) and 9 (wish bird): shot balls in small scenes.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BallsAndObstaclesTests : HostTest
{
	/// <summary>
	/// The tests read the sling's Disabled state as a shot still in play and Inactive as a fresh
	/// turn, so asserting NewTurn checks that the shot's turn has ended.
	/// </summary>
	const GultiControl.GultiState Shot = GultiControl.GultiState.Disabled, NewTurn = GultiControl.GultiState.Inactive;

	/// <summary>The sling as GultiControl.Start finds it, on the "GameController" object; inside Build.</summary>
	static GultiControl Level()
	{
		// Static fields keep their values between tests in the same process, so the miss counter
		// and the wish-bird flag are cleared before each level is built.
		UIMenu.didntMissCount = 0; WishBirdGenerator.hasGeneratedWishBird = false;
		var boat = new GameObject("Boat") { tag = "Boat" }.transform;
		// The sling object sits at Boat/New Gulty/gulti and carries an Animation; the empty
		// children below only have to exist under these exact names.
		var gulti = Child(Child(boat, "New Gulty"), "gulti");
		gulti.gameObject.AddComponent<Animation>();
		Child(gulti, "holder"); Child(gulti, "gulty_body"); Child(boat, "Touch Trigger"); Child(boat, "Shooter Look At");
		new GameObject("Gulti") { tag = "Gulti" };
		var s = Make<GultiStretch>(); s.ballA = s.ballB = boat;
		return Make<GultiControl>("Game", "GameController");
	}

	static Transform Child(Transform p, string n) { var t = new GameObject(n).transform; t.SetParent(p, false); return t; }

	/// <summary>A ball dragged back to (x, 0, -1) behind the sling's rest point (0, 0, 0).</summary>
	static BallControl Ball(Type kind, float x = 0, string tag = "Selected Ball")
	{
		// The cast throws if kind is not a BallControl type; the tag marks the ball as the one on
		// the sling ("Selected Ball") or one waiting ("Metal Ball").
		var b = (BallControl)new GameObject("ball") { tag = tag }.AddComponent(kind);
		// Shoot hands this position to the sling as its drag point, so x is the sideways pull: x =
		// 0 pulls straight back from the rest point, in line with the boxes most tests place at x
		// = 0, z = 3, while x = 0.5 releases off-centre.
		b.transform.position = new Vector3(x, 0, -1);
		// Kinematic until released, so a waiting ball stays put before its turn.
		b.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		b.gameObject.AddComponent<SphereCollider>();
		b.blast = Fx("blast", true);
		b.ballPrice = 100;
		return b;
	}

	static T Box<T>(float x, float z, string tag = null) where T : Component
	{
		var c = Make<T>(typeof(T).Name, tag);
		c.transform.position = new Vector3(x, 0, z);
		c.gameObject.AddComponent<BoxCollider>();
		if (c is CageBlast cb) cb.extraCages = new GameObject[0];
		return c;
	}

	static GameObject Fx(string name, bool blast = false)
	{
		var p = UnityHost.NewPrefab(name);
		if (blast) { p.AddComponent<ParticleSystem>().loop = false; p.AddComponent<BlastEffectController>(); }
		return p;
	}

	/// <summary>Releases the sling where the ball was dragged to, as GultiControl does.</summary>
	static void Shoot(GultiControl g, Component ball, int frames = 20)
	{
		UnityHost.Frame();
		// The private drag point is set to where the ball lies, as a player's drag would leave it,
		// before the release event is raised.
		Set(g, "extremePos", ball.transform.position);
		GameManager.BallShooting();
		// frames sets how long the flight is simulated; 0 reads the ball right at launch, and the
		// blast tests use 180 so the whole blast can play out.
		UnityHost.Frames(frames);
	}

	static void NoException() { Assert.DoesNotContain(Debug.Logs, l => l.StartsWith("Exception")); }

	// ---- Job 3 ----

	[Fact]
	public void ShotBreaksIceWall()
	{
		GultiControl g = null; BallControl ball = null; IceCapController ice = null; AudioSource sound = null;
		UnityHost.Build(() =>
		{
			g = Level(); ball = Ball(typeof(TransparentBallControl));
			// The ice box stands at z = 3, in line with a ball pulled straight back, so the shot
			// hits it.
			ice = Box<IceCapController>(0, 3); ice.audioS = Fx("crack");
			ice.wallParts = new[] { 1, 2 }.Select(i => Make<KillYourself>("part").gameObject.AddComponent<Rigidbody>()).ToArray();
			// Parts start kinematic with KillYourself disabled, so the assertion after the shot
			// sees the hit switch both on every part.
			foreach (var r in ice.wallParts) { r.isKinematic = true; r.GetComponent<KillYourself>().enabled = false; }
			sound = Make<AudioSource>("wall", "Ice Wall");
		});
		Shoot(g, ball);
		Assert.All(ice.wallParts, r => Assert.True(!r.isKinematic && r.GetComponent<KillYourself>().enabled));
		Assert.Single(sound.PlayLog);
		// Unity's bool conversion of an Object is false once it is destroyed, so Assert.False(x)
		// checks that x is gone; the same check recurs throughout these tests.
		Assert.False(ice);
		Assert.Equal(NewTurn, g.gultiState);
		NoException();
	}

	[Fact]
	public void FallingFractureTargetSwapsInFracturedSet()
	{
		FractureReplacement target = null; GameObject set = UnityHost.NewPrefab("set");
		Child(set.transform, "piece").localPosition = Vector3.right;
		set.transform.GetChild(0).gameObject.AddComponent<Rigidbody>().useGravity = false;
		UnityHost.Build(() =>
		{
			target = Box<FractureReplacement>(0, 0); target.gameObject.AddComponent<MeshRenderer>();
			target.fractureSets = new[] { set };
			// The rock, tagged "Fracture Target", is dropped from 1.2 units above the target so
			// that it lands on it during the 30 frames run next.
			var rock = Make<SphereCollider>("rock", "Fracture Target"); rock.transform.position = Vector3.up * 1.2f;
			rock.gameObject.AddComponent<Rigidbody>();
		});
		UnityHost.Frames(30);
		var copy = GameObject.Find("set(Clone)");
		// The clone takes the target's place at the origin, and its piece, lying one unit along
		// +x, is expected to move further along +x.
		Assert.Equal(Vector3.zero, copy.transform.position);
		Assert.True(copy.GetComponentInChildren<Rigidbody>().velocity.x > 0);
		Assert.False(target.GetComponent<MeshRenderer>().enabled || target.GetComponent<Collider>().enabled);
		UnityHost.RunSeconds(5);
		Assert.False(target);
	}

	[Fact]
	public void ShotTntBlastsShakesAndFreesCageInRange()
	{
		GultiControl g = null; BallControl ball = null; TNTController tnt = null; CageBlast cage = null;
		// The delegate counts OnCamShake events; it is removed right after the shot, before any
		// assertion, so a failing assertion cannot leave it attached to the static event.
		int shakes = 0; GameManager.CamState shake = () => shakes++;
		GameManager.OnCamShake += shake;
		UnityHost.Build(() =>
		{
			g = Level(); ball = Ball(typeof(TransparentBallControl));
			tnt = Make<TNTController>(); tnt.transform.position = new Vector3(0, 0, 3);
			tnt.gameObject.AddComponent<SphereCollider>(); tnt.gameObject.AddComponent<Rigidbody>().isKinematic = true;
			tnt.gameObject.AddComponent<MeshRenderer>(); tnt.gameObject.AddComponent<AudioSource>();
			Set(tnt, "blastEffect", Fx("boom"));
			// The cage stands 1.8 units beside the TNT and out of the ball's line, so only the
			// blast can free it.
			cage = Box<CageBlast>(1.8f, 3, "Target");
		});
		Shoot(g, ball, 180);
		GameManager.OnCamShake -= shake;
		Assert.Equal(1, shakes);
		Assert.NotNull(GameObject.Find("boom(Clone)"));
		Assert.False(tnt);
		Assert.False(cage);
		Assert.Equal(100, Player.GetScore()); // the tenth of the bird's price a TNT hit adds
	}

	[Theory]
	[InlineData("Selected Ball", 5)]
	[InlineData("Metal Ball", 2)] // a waiting ball falling on the pickup adds nothing
	public void PickupAddsBallsWhenHitByShotBall(string tag, int count)
	{
		// The count starts at 2: a hit from the shot ball adds howMany = 3 for 5, while a "Metal
		// Ball" falling on the pickup leaves it at 2 and the pickup in place.
		BallRepository.SetBallCount(6, 2);
		UnlockBall pickup = null;
		UnityHost.Build(() =>
		{
			pickup = Box<UnlockBall>(0, 0); pickup.ballToUnlock = UnlockBall.BallToUnlock.PowerBall; pickup.howMany = 3;
			var b = Make<SphereCollider>("ball", tag); b.transform.position = Vector3.up * 1.2f;
			b.gameObject.AddComponent<Rigidbody>();
		});
		UnityHost.Frames(30);
		Assert.Equal(count, BallRepository.GetBallCount(6));
		Assert.Equal(tag != "Selected Ball", (bool)pickup);
	}

	static EnemyHit Enemy(string activity)
	{
		var cage = Box<EnemyHit>(0, 3, "Enemy");
		cage.cageBreakFx = Fx("break");
		Set(cage, "scoreText", Fx("score"));
		cage.gameObject.AddComponent<MeshRenderer>();
		var enemy = Make<EnemyActivity>("enemy", null, cage.transform);
		// The enum value is parsed against the runtime type of the field's current value, so the
		// enum type need not be named; an unknown activity name throws ArgumentException.
		Set(enemy, "activityType", Enum.Parse(Get<object>(enemy, "activityType").GetType(), activity));
		Set(cage, "enemy", enemy.gameObject);
		return cage;
	}

	[Fact]
	public void PowerBallBreaksEnemyCageAndScores()
	{
		GultiControl g = null; BallControl ball = null; EnemyHit cage = null;
		UnityHost.Build(() =>
		{
			g = Level(); ball = Ball(typeof(TransparentBallControl));
			// The ball here differs from the one in the failure test below only by this "Special"
			// child, and with it the hit scores and breaks the cage instead of failing the
			// mission.
			Child(ball.transform, "Special");
			cage = Enemy("Stretch");
		});
		Shoot(g, ball);
		Assert.Equal(1500 + 100, Player.GetScore());
		Assert.False(cage.GetComponent<MeshRenderer>().enabled);
		Assert.NotNull(GameObject.Find("score(Clone)"));
		Assert.NotNull(cage.transform.Find("enemy"));
		UnityHost.RunSeconds(1);
		Assert.False(cage);
		NoException();
	}

	[Theory]
	[InlineData("MoveTowardsCamera", false)]
	[InlineData("Stretch", false)]
	[InlineData("MoveTowardsCamera", true)] // once the level is won the hit fails nothing
	public void OtherBallOnEnemyCageFailsMissionAndEnemyActs(string activity, bool won)
	{
		GultiControl g = null; BallControl ball = null; EnemyHit cage = null; Transform window = null;
		int lost = 0; GameManager.GameState lose = () => lost++;
		GameManager.OnGameLost += lose;
		UnityHost.Build(() =>
		{
			g = Level(); ball = Ball(typeof(TransparentBallControl));
			// The failure window is built under the GameController object at UI/Canvas/"Failure
			// Window"; its Text and Animator carry the message and the "COME" flag checked after
			// the shot.
			window = Child(Child(Child(g.transform, "UI"), "Canvas"), "Failure Window");
			window.gameObject.AddComponent<Animator>(); window.gameObject.AddComponent<Text>();
			// The camera at z = -10 is what MoveTowardsCamera heads for: the enemy starts with its
			// cage at z = 3 and is expected below z = 2.5 after a failed hit.
			Make<Camera>("Camera", "MainCamera").transform.position = new Vector3(0, 0, -10);
			cage = Enemy(activity);
		});
		UnityHost.Frame();
		if (won) GameManager.GameWon();
		Shoot(g, ball, 30);
		GameManager.OnGameLost -= lose;
		var enemy = GameObject.Find("enemy").transform;
		Assert.Equal(won ? 0 : 1, lost);
		Assert.Equal(won ? "" : "Mission Failed!\nHit enemy with PowerBall!", window.GetComponent<Text>().text);
		Assert.Equal(!won, window.GetComponent<Animator>().GetBool("COME"));
		// On failure the enemy leaves its cage; after a win it stays a child of the cage.
		Assert.Equal(won, enemy.parent == cage.transform);
		Assert.Equal(!won && activity == "MoveTowardsCamera", enemy.position.z < 2.5f);
		Assert.Equal(activity == "Stretch", enemy.GetComponents<iTween>().Length == 1);
		Assert.Equal(0, Player.GetScore());
	}

	[Theory]
	[InlineData("power_ball", false)]
	[InlineData("ball", true)] // any other ball leaves the skull tree breathing
	public void SkullTreeBreathesUntilAPowerBallShutsIt(string ballName, bool breathing)
	{
		GultiControl g = null; BallControl ball = null; SkullTreeController tree = null; SphereCollider mouth = null;
		UnityHost.Build(() =>
		{
			// The ball's name, not its type, is the case: "power_ball" shuts the tree, any other
			// name leaves it breathing.
			g = Level(); ball = Ball(typeof(TransparentBallControl)); ball.name = ballName;
			tree = Box<SkullTreeController>(0, 3);
			mouth = tree.gameObject.AddComponent<SphereCollider>();
			tree.treeAnimation = tree.gameObject.AddComponent<Animator>();
			tree.treeRenderer = tree.gameObject.AddComponent<SkinnedMeshRenderer>();
			tree.dummyColl = Child(tree.transform, "dummy").gameObject.AddComponent<SphereCollider>();
		});
		UnityHost.RunSeconds(1f);
		Assert.Equal(50f / 28.9f, mouth.radius, 2);
		Assert.Equal(3.46f, mouth.radius + tree.dummyColl.radius, 3);
		Shoot(g, ball, 90);
		Assert.Equal(breathing, tree.treeAnimation.enabled);
		float r = mouth.radius;
		UnityHost.Frames(10);
		Assert.Equal(breathing, mouth.radius != r); // a shut tree's mouth stays still
		NoException();
	}

	// ---- Job 7 ----

	[Fact]
	public void GolaBallFacesItsFlight()
	{
		GultiControl g = null; BallControl ball = null;
		// The ball is pulled back half a unit to the side so its flight is not straight along z,
		// and GolaRotation is expected to turn it to face its velocity.
		UnityHost.Build(() => { g = Level(); ball = Ball(typeof(TransparentBallControl), 0.5f); ball.gameObject.AddComponent<GolaRotation>(); });
		Shoot(g, ball, 5);
		// A dot product above 0.99 between unit forward and unit velocity means they are within
		// about 8 degrees of each other.
		Assert.True(Vector3.Dot(ball.transform.forward, ball.GetComponent<Rigidbody>().velocity.normalized) > 0.99f);
	}

	[Theory]
	[InlineData(typeof(ThreeBallControl), "leftBall1 -20 rightBall1 20")]
	[InlineData(typeof(FiveBallControl), "leftBall1 -10 leftBall2 -20 rightBall1 10 rightBall2 20")]
	public void SplitBallSpreadsItsSideBalls(Type kind, string spread)
	{
		// Each pair in spread is a side-ball field name followed by the divisor for its sideways
		// speed.
		string[] s = spread.Split(' ');
		GultiControl g = null; BallControl ball = null, waiting = null;
		UnityHost.Build(() =>
		{
			g = Level();
			// The sling ball and a waiting "Metal Ball" at x = 3 get identical inactive side balls
			// stored in the named fields, so the test can show that only the shot one splits.
			foreach (var b in new[] { ball = Ball(kind), waiting = Ball(kind, 3, "Metal Ball") })
				for (int i = 0; i < s.Length; i += 2)
				{
					var side = Child(b.transform, s[i]).gameObject;
					side.AddComponent<Rigidbody>(); side.AddComponent<SphereCollider>(); side.SetActive(false);
					Set(b, s[i], side);
				}
		});
		Shoot(g, ball, 2);
		float vz = ball.GetComponent<Rigidbody>().velocity.z;
		for (int i = 0; i < s.Length; i += 2)
		{
			var side = Get<GameObject>(ball, s[i]);
			Assert.True(side.activeSelf && side.transform.parent == null && side.CompareTag("Selected Ball"));
			// A side ball's x speed is the main ball's z speed over its divisor: with vz = 10,
			// ThreeBall's leftBall1 gets 10 / -20 = -0.5 and rightBall1 0.5.
			Assert.Equal(vz / float.Parse(s[i + 1]), side.GetComponent<Rigidbody>().velocity.x, 3);
			Assert.False(Get<GameObject>(waiting, s[i]).activeSelf); // the waiting ball neither flies nor splits
		}
		// The main ball and each side ball are tagged "Selected Ball": 2 + 1 = 3 for ThreeBall, 4
		// + 1 = 5 for FiveBall.
		Assert.Equal(s.Length / 2 + 1, GameObject.FindGameObjectsWithTag("Selected Ball").Length);
		Assert.True(waiting.GetComponent<Rigidbody>().isKinematic);
		UnityEngine.Object.Destroy(Get<GameObject>(ball, s[0])); // a side ball leaves play: no second split
		UnityHost.Frames(2);
		NoException();
		foreach (var o in GameObject.FindGameObjectsWithTag("Selected Ball")) UnityEngine.Object.Destroy(o); // the turn ends
		UnityHost.Frame();
		waiting.tag = "Selected Ball"; // set on the sling next
		UnityHost.Frames(2);
		Assert.False(Get<GameObject>(waiting, s[0]).activeSelf);
	}

	[Theory]
	[InlineData(typeof(DimBallControl), 3 * 1100)] // every bird and enemy on the field, each bird scored
	[InlineData(typeof(RangeBallControl), 1100)] // the bird it hits and those within its blast radius
	public void AreaBallFreesBirdsAroundIt(Type kind, int score)
	{
		GultiControl g = null; BallControl ball = null; CageBlast[] near = null; CageBlast far = null; GameObject enemy = null;
		// The two area balls need different fields: DimBallControl a sound prefab,
		// RangeBallControl a particle system on a child.
		bool dim = kind == typeof(DimBallControl);
		UnityHost.Build(() =>
		{
			g = Level(); ball = Ball(kind); ball.blast = Fx("blast");
			if (dim) ((DimBallControl)ball).fotasSound = Fx("fotas");
			else ((RangeBallControl)ball).rangeParticle = Child(ball.transform, "range").gameObject.AddComponent<ParticleSystem>();
			near = new[] { Box<CageBlast>(0, 3, "Target"), Box<CageBlast>(1.8f, 3, "Target") };
			// The far cage and the enemy stand 8 units to either side of the shot; the range ball
			// leaves both, and the dim ball clears them too.
			far = Box<CageBlast>(-8, 3, "Target");
			enemy = Box<MeshRenderer>(8, 3, "Enemy").gameObject;
		});
		Shoot(g, ball, 180);
		Assert.All(near, c => Assert.False(c));
		Assert.Equal(dim, !far);
		Assert.Equal(dim, !enemy);
		Assert.Equal(score, Player.GetScore());
		Assert.Equal(NewTurn, g.gultiState);
		NoException();
	}

	[Fact]
	public void RangeBallPassesAnotherBallWithoutBlast()
	{
		GultiControl g = null; BallControl ball = null;
		UnityHost.Build(() =>
		{
			g = Level(); ball = Ball(typeof(RangeBallControl)); ball.blast = Fx("blast");
			((RangeBallControl)ball).rangeParticle = ball.gameObject.AddComponent<ParticleSystem>();
			Box<MeshRenderer>(0, 1, "Metal Ball");
		});
		Shoot(g, ball);
		Assert.Null(GameObject.Find("blast(Clone)"));
	}

	[Fact]
	public void TargetBallHomesOntoBirdOffItsPath()
	{
		GultiControl g = null; TargetBallControl ball = null; CageBlast cage = null; GameObject marker = null;
		UnityHost.Build(() =>
		{
			g = Level(); ball = (TargetBallControl)Ball(typeof(TargetBallControl));
			marker = Child(ball.transform, "marker").gameObject; marker.SetActive(false);
			ball.target = marker.transform;
			// The cage at (3, 0, 4) is off the straight line of a ball pulled back at x = 0, so
			// only homing can reach it.
			cage = Box<CageBlast>(3, 4, "Target");
		});
		UnityHost.Frame(); // on the sling it marks a bird
		Assert.Equal(cage.transform, marker.transform.parent);
		Shoot(g, ball, 60);
		Assert.False(cage);
		Assert.Equal(1000 + 100, Player.GetScore());
		Assert.False(marker);
	}

	[Theory]
	[InlineData(-0.5f)]
	[InlineData(0f)]
	[InlineData(0.5f)]
	public void SwingBallCurvesToItsLaunchSide(float x)
	{
		GultiControl g = null; BallControl ball = null;
		UnityHost.Build(() => { g = Level(); ball = Ball(typeof(SwingBallControl), x); });
		Shoot(g, ball, 0);
		var rb = ball.GetComponent<Rigidbody>(); float vx = rb.velocity.x;
		UnityHost.Frames(30);
		// Rounding the change to 2 places makes drift under 0.005 count as 0, which is what x = 0
		// expects, since Math.Sign(0) is 0.
		Assert.Equal(Math.Sign(x), Math.Sign(Math.Round(rb.velocity.x - vx, 2)));
	}

	[Fact]
	public void SpinTrajectoryPredictsOnceForItsBall()
	{
		GultiControl g = null; TrajectorySpin spin = null;
		UnityHost.Build(() =>
		{
			g = Level(); spin = (TrajectorySpin)Ball(typeof(TrajectorySpin), 0, "Untagged");
			spin.gameObject.AddComponent<ParticleSystem>();
		});
		UnityHost.Frame();
		// Two balls with a "SPNTRJ" child are set on the sling in turn, each announced through
		// BallSet, then dragged; the log must still show a single "predicting".
		foreach (var b in new[] { Ball(typeof(TransparentBallControl)), Ball(typeof(TransparentBallControl)) })
		{
			Child(b.transform, "SPNTRJ");
			g.SetSelectedBall(b.gameObject);
			GameManager.BallSet(b.gameObject);
		}
		GameManager.BallDragging();
		UnityHost.RunSeconds(1.6f);
		Assert.Single(Debug.Logs, l => l == "predicting");
	}

	[Fact]
	public void GhostBallKillsWholeEnemyAndBurstsAtRest()
	{
		BhutMaro ghost = null; GameObject enemy = null;
		UnityHost.Build(() =>
		{
			enemy = Make<EnemyHit>("bhut").gameObject;
			Box<MeshRenderer>(0, 0, "Target").transform.SetParent(enemy.transform);
			ghost = Make<BhutMaro>(); ghost.transform.position = new Vector3(0, 0, -1.2f);
			ghost.gameObject.AddComponent<SphereCollider>();
			// With no gravity, drag 10 slows the ghost's 5 units per second to rest after a short
			// slide toward the enemy 1.2 units ahead.
			var rb = ghost.gameObject.AddComponent<Rigidbody>(); rb.useGravity = false; rb.drag = 10; rb.velocity = Vector3.forward * 5;
			ghost.deathFx = Fx("death"); ghost.iceBlast = Fx("ice"); ghost.iceBlast.AddComponent<AudioSource>();
		});
		UnityHost.FrameTime = 0.1f; // several physics steps a frame
		UnityHost.RunSeconds(3);
		Assert.False(enemy);
		Assert.NotNull(GameObject.Find("death(Clone)"));
		Assert.Equal(1500 + 200, Player.GetScore());
		Assert.False(ghost);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<AudioSource>());
	}

	// ---- Job 9 ----

	[Theory]
	[InlineData(SummonSeed, true)]
	[InlineData(1, false)]
	public void SecondHitMaySummonWishBirdTappedToEndTurn(int seed, bool summoned)
	{
		GultiControl g = null; BallControl first = null, second = null; Camera cam = null;
		// The wish-bird prefab is clickable through its BoxCollider and holds a "bird" child with
		// a two-node path and disabled PathTest and Animator, which the tap is expected to enable.
		var wish = UnityHost.NewPrefab("wish");
		wish.AddComponent<BoxCollider>(); wish.AddComponent<WishBirdHit>();
		var bird = Child(wish.transform, "bird");
		var path = UnityHost.NewPrefab("path"); path.AddComponent<iTweenPath>().nodes.AddRange(new[] { Vector3.zero, Vector3.up });
		Set(bird.gameObject.AddComponent<PathTest>(), "ips", new[] { path });
		bird.GetComponent<PathTest>().enabled = false;
		Child(bird, "anim").gameObject.AddComponent<Animator>().enabled = false;
		UnityHost.Build(() =>
		{
			g = Level();
			Set(Make<WishBirdGenerator>(), "wishBirds", new[] { wish });
			cam = Make<Camera>("Camera", "MainCamera"); cam.transform.position = new Vector3(0, 0, -10);
			first = Ball(typeof(TransparentBallControl)); second = Ball(typeof(TransparentBallControl), 0, "Metal Ball");
			Box<MeshRenderer>(0, 3, "Target");
		});
		Shoot(g, first);
		Assert.Equal(NewTurn, g.gultiState);
		second.tag = "Selected Ball";
		// The seed is set just before the second hit so its draw is fixed: SummonSeed summons,
		// seed 1 does not.
		UnityEngine.Random.InitState(seed);
		Shoot(g, second);
		var out_ = GameObject.Find("wish(Clone)");
		Assert.Equal(summoned, out_ != null);
		Assert.Equal(summoned ? Shot : NewTurn, g.gultiState); // while it is out a blast doesn't end the turn
		if (!summoned) return;
		Assert.Equal(new Vector3(0, 0, 0.5f), out_.transform.position);
		foreach (var at in new[] { new Vector3(3, 0, 0.5f), out_.transform.position }) // a tap beside it does nothing
		{
			// Each tap presses and releases the left button on separate frames at the point's
			// screen position through the camera; the tap on the bird ends the turn.
			Input.mousePosition = cam.WorldToScreenPoint(at);
			Input.SetMouseButton(0, true); UnityHost.Frame(); Input.SetMouseButton(0, false); UnityHost.Frame();
			Assert.Equal(at.x == 0 ? NewTurn : Shot, g.gultiState);
		}
		Assert.False(out_);
		var freed = GameObject.Find("bird").transform;
		Assert.True(freed.parent == null && freed.GetComponent<PathTest>().enabled && freed.GetComponentInChildren<Animator>().enabled);
		Assert.False(WishBirdGenerator.hasGeneratedWishBird);
		NoException();
	}

	const int SummonSeed = 13; // Random.Range(0, 10) draws 5

	[Theory]
	[InlineData("TT", 1)]
	[InlineData("TWT", 0)] // a miss between breaks the streak
	[InlineData("TTT", 1)] // only the second hit in a row summons
	public void OnlySecondHitInARowSummons(string hits, int summons)
	{
		GultiControl g = null; MeshRenderer box = null;
		int count = 0; GameManager.WishBird summon = p => count++;
		GameManager.OnSummonWishBird += summon;
		UnityHost.Build(() => { g = Level(); box = Box<MeshRenderer>(0, 3); });
		foreach (char h in hits)
		{
			// 'T' makes the box a "Target" so the shot scores a hit; any other letter untags it,
			// making the shot a miss.
			box.tag = h == 'T' ? "Target" : "Untagged";
			BallControl ball = null;
			UnityHost.Build(() => ball = Ball(typeof(TransparentBallControl)));
			Shoot(g, ball);
			Assert.Equal(NewTurn, g.gultiState);
		}
		GameManager.OnSummonWishBird -= summon;
		Assert.Equal(summons, count);
	}
}
