// Jobs 1 (the shot, and an inventory ball's), 2 (freeing a bird) and 12 (effects off at home, in the level), played in the
// scenes Scenes builds, with the mouse.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ShotTests : HostTest
{
	// The first level with a ball on the sling; effects on, as nothing saved them off.
	static Scenes.Level Play()
	{
		Scenes.Level L = Scenes.StartLevel();
		UnityHost.RunUntil(() => L.gulti.SelectedBall != null, 60);
		return L;
	}

	// Mouse held at each world point for a frame (the point is re-aimed each frame, as the camera moves).
	static void Press(params Vector3[] points)
	{
		foreach (Vector3 p in points)
		{
			Input.mousePosition = Camera.main.WorldToScreenPoint(p);
			Input.SetMouseButton(0, true);
			UnityHost.Frame();
		}
	}

	// Grab the ball on the sling and drag it back over the touch plane, 0.1 a frame, still held.
	static void DragBack(Scenes.Level L, float back)
	{
		Vector3 rest = L.gulti.SelectedBall.transform.position;
		Press(rest);
		int steps = Mathf.RoundToInt(back / 0.1f);
		Press(Enumerable.Range(1, steps).Select(i => new Vector3(rest.x, L.touchPlane.position.y + 0.01f, rest.z - 0.1f * i)).ToArray());
	}

	static void Release()
	{
		Input.SetMouseButton(0, false);
		UnityHost.Frame();
	}

	static AudioSource Stretch(Scenes.Level L)
	{
		return L.controller.GetComponents<AudioSource>().First(s => s.clip == L.audioFx.gultiStretch);
	}

	[Fact]
	public void Shot_DragAndReleaseLaunchesBallBendsSlingMovesCameraAndSetsNextBall()
	{
		Scenes.Level L = Play();
		GameObject ball = L.gulti.SelectedBall;
		Assert.Equal("Selected Ball", ball.tag);
		Assert.Equal(L.holder.position, ball.transform.position);
		for (int i = 0; i < 12; i++) BallRepository.SetBallCount(i, 3);
		UnityHost.Build(() => Make<BoxCollider>("Far Cage", "Target").transform.position = new Vector3(30, 0, 10)); // the level goes on
		Vector3 cam0 = L.camera.transform.localPosition;

		DragBack(L, 1.5f);
		UnityHost.Frame(); // held still: the bend follows the ball's place a frame on
		Assert.Equal(GultiControl.GultiState.Dragging, L.gulti.gultiState);
		Assert.Equal((L.body.position.z - ball.transform.position.z) * 0.7f, L.gultiAnim["Gulti Bend"].time, 3);
		Assert.True(L.gultiAnim["Gulti Bend"].time > 1f);
		Assert.True(L.camera.transform.localPosition.z != cam0.z, "camera eases while dragging");
		Assert.True(Stretch(L).playCount > 0, "stretch sound");

		Release();
		Vector3 init = new Vector3(L.gulti.InitPos.x, L.junction.position.y, L.gulti.InitPos.z);
		Vector3 extreme = L.gulti.ExtremePos;
		Vector3 expected = (extreme - init).normalized * (extreme.z - init.z) * Mathf.Sqrt(L.gulti.ElasticConstant / ball.GetComponent<Rigidbody>().mass);
		Rigidbody rb = ball.GetComponent<Rigidbody>();
		Assert.False(rb.isKinematic);
		Assert.True(Vector3.Distance(expected, rb.velocity) < 1e-3f, "velocity " + rb.velocity + " expected " + expected);
		Assert.True(rb.velocity.z > 40f);
		Assert.Null(ball.transform.parent);
		Assert.Equal(cam0, L.camera.transform.localPosition);

		// The ball's turn ends at its blast (BallDied): the next ball goes on the sling.
		Assert.True(UnityHost.RunUntil(() => !ball && L.gulti.SelectedBall != null, 120));
		Assert.Equal(L.holder.position, L.gulti.SelectedBall.transform.position);
		Assert.All(Enumerable.Range(0, 12), i => Assert.Equal(3, BallRepository.GetBallCount(i))); // a level ball is no stock's

		// A ball chosen from the inventory (PowerBall) takes the sling's place alone, flies, and takes one from its stock.
		GameObject levelBall = L.gulti.SelectedBall;
		L.setBall.SelectBall("PowerBall");
		UnityHost.Frame();
		GameObject chosen = Assert.Single(GameObject.FindGameObjectsWithTag("Selected Ball"));
		Assert.True(!levelBall && chosen.name == "PowerBall" && chosen == L.gulti.SelectedBall);
		DragBack(L, 1.5f);
		Release();
		Assert.True(chosen.GetComponent<Rigidbody>().velocity.z > 40f);
		Assert.All(L.balls.Where(b => b), b => Assert.True(b.GetComponent<Rigidbody>().isKinematic));
		Assert.Equal((2, 3), (BallRepository.GetBallCount(6), BallRepository.GetBallCount(0)));
		Assert.DoesNotContain(Debug.Logs, l => l.StartsWith("Exception"));
	}

	[Fact]
	public void FxOffAtHome_SilencesTheLevelUntilSwitchedOnThere()
	{
		Scenes.Install();
		SceneManager.LoadScene(Scenes.HomeScene);
		UnityHost.Frame();
		Scenes.home.fxToggle.isOn = true;
		Scenes.home.playButton.onClick.Invoke();
		Assert.True(UnityHost.RunUntil(() => Scenes.level != null && Scenes.level.gulti.SelectedBall != null, 600));
		Scenes.Level L = Scenes.level;
		Assert.True(L.fxToggle.isOn);
		AudioSource[] fx = L.controller.GetComponents<AudioSource>().Append(L.gulti.SelectedBall.GetComponent<AudioSource>()).ToArray();
		foreach (bool on in new[] { false, true })
		{
			L.fxToggle.isOn = !on;
			int[] played = Array.ConvertAll(fx, a => a.playCount);
			if (on) Press(L.gulti.SelectedBall.transform.position + new Vector3(0, 0, 0.5f)); // back towards the sling
			else DragBack(L, 1.5f);
			L.audioFx.PlayBallWhoosh(); L.audioFx.PlayRescueFx(); L.audioFx.PlayWrongFx();
			Assert.Equal(fx.Select((a, i) => (on ? 1f : 0f, on)), fx.Select((a, i) => (a.volume, a.playCount > played[i])));
		}
		Assert.DoesNotContain(Debug.Logs, l => l.StartsWith("Exception"));
	}

	/// <summary>A press away from the ball, a drag while paused, or a press on a "Limit" collider: no shot.
	/// Only the Limit press grabs the ball (physics frozen, touch plane on), without moving it.</summary>
	[Theory]
	[InlineData("sky")]
	[InlineData("paused")]
	[InlineData("limit")]
	public void NoShot_WithoutADragInPlay(string what)
	{
		Scenes.Level L = Play();
		GameObject ball = L.gulti.SelectedBall;
		Vector3 rest = ball.transform.position;
		if (what == "sky") Press(new Vector3(0, 20, 30), new Vector3(0, 22, 30));
		if (what == "paused")
		{
			L.pauseButton.onClick.Invoke();
			Assert.Equal(0f, Time.timeScale);
			DragBack(L, 1.5f);
		}
		if (what == "limit")
		{
			UnityHost.Build(() => Make<BoxCollider>("Limit", "Limit").transform.position = new Vector3(-1.5f, 1, 0));
			Press(new Vector3(-1.5f, 1, 0), new Vector3(-1.5f, 1.2f, -0.5f));
		}
		Release();
		UnityHost.Frames(30);

		Assert.Equal(rest, ball.transform.position);
		Assert.Same(L.boat.transform, ball.transform.parent);
		Assert.Equal(Vector3.zero, ball.GetComponent<Rigidbody>().velocity);
		Assert.Equal(what == "limit", !ball.GetComponent<Collider>().enabled);
		Assert.Equal(what == "limit", L.touchPlane.GetComponent<Collider>().enabled);
	}

	[Fact]
	public void ClickOnWaitingBall_SwapsItOntoTheSling()
	{
		Scenes.Level L = Play();
		GameObject old = L.gulti.SelectedBall;
		GameObject waiting = L.balls.Select(b => b.gameObject).First(b => b != old);
		Vector3 spot = waiting.transform.position;
		Press(spot);
		Release();
		Assert.Same(waiting, L.gulti.SelectedBall);
		Assert.Equal("Selected Ball", waiting.tag);
		Assert.Equal(L.holder.position, waiting.transform.position);
		Assert.Equal("Metal Ball", old.tag);
		Assert.Equal(spot, old.transform.position);
		Assert.Same(L.boat.transform, waiting.transform.parent);
	}

	[Fact]
	public void FreeingABird_BallHitsCageBirdFliesPathCountAndScoreRise()
	{
		Scenes.Level L = Play();
		int price = L.cage.birdPrice + L.gulti.SelectedBall.GetComponent<BallControl>().ballPrice;
		int score0 = Player.GetScore();
		Vector3 arrivedAt = Vector3.zero;
		int arrivals = 0;
		GameManager.GameState arrived = () => { arrivals++; arrivedAt = L.bird.transform.position; };
		GameManager.OnDestroyingBird += arrived;
		try
		{
			DragBack(L, 1.5f);
			Release();
			Assert.True(UnityHost.RunUntil(() => !L.cage, 60), "cage gone");
			Assert.Equal(1, BirdCounter.GetFreeBirdCount());
			Assert.Equal("1", L.birdCountText.text);
			Assert.Equal(score0 + price, Player.GetScore());
			Assert.Equal((score0 + price).ToString(), L.scoreText.text);
			Assert.Null(L.bird.transform.parent);
			Assert.True(L.birdAnim.enabled && L.birdAnim.WasTriggered("FlyAway"));

			Assert.True(UnityHost.RunUntil(() => !L.bird, 300), "bird arrives");
			Assert.Equal(1, arrivals);
			Assert.Equal(L.birdPathPrefab.GetComponent<iTweenPath>().nodes.Last(), arrivedAt);
			Assert.DoesNotContain(Debug.Logs, l => l.StartsWith("Exception"));
		}
		finally { GameManager.OnDestroyingBird -= arrived; }
	}

	[Fact]
	public void BirdsFreedTogether_EachFliesItsOwnPath()
	{
		var prefab = UnityHost.NewPrefab("Bird Path");
		var path = prefab.AddComponent<iTweenPath>(); path.pathName = "Bird Path";
		path.nodes.AddRange(new[] { Vector3.zero, new Vector3(0, 50, 0) });
		PathTest[] birds = null;
		UnityHost.Build(() => birds = new[] { -3, 3 }.Select(x =>
		{
			var b = Make<PathTest>("Bird"); b.transform.position = new Vector3(x, 0, 0);
			Set(b, "ips", new[] { prefab });
			return b;
		}).ToArray());
		UnityHost.RunSeconds(1f);
		Assert.Equal(new[] { -1, 1 }, birds.Select(b => Math.Sign(b.transform.position.x)));
	}

	/// <summary>Anything but the ball frees the bird only when it strikes faster than sqrt(20),
	/// and then adds a tenth of the bird's price; a slow bump is harmless.</summary>
	[Theory]
	[InlineData(4f, false)]
	[InlineData(5f, true)]
	public void KnockOn_FreesBirdOnlyAboveSpeed(float speed, bool frees)
	{
		Scenes.Level L = Play();
		int score0 = Player.GetScore();
		UnityHost.Build(() =>
		{
			Rigidbody crate = Make<Rigidbody>("Crate");
			crate.useGravity = false;
			crate.velocity = new Vector3(0, 0, speed);
			crate.transform.position = new Vector3(0, 1, 8.5f);
			crate.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
		});
		UnityHost.RunSeconds(0.5f);
		Assert.Equal(frees, !L.cage);
		Assert.Equal(frees ? 1 : 0, BirdCounter.GetFreeBirdCount());
		Assert.Equal(score0 + (frees ? L.cage.birdPrice / 10 : 0), Player.GetScore());
	}
}
