// The start: does Unity's part for the game's scripts (see README). It loads the home screen, clicks Play,
// shoots the ball on the sling at the cage with the mouse, waits for the win window, clicks Next Level and
// prints what the game did.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static int Main()
	{
		Debug.Quiet = true;
		Scenes.Install();
		SceneManager.LoadScene(Scenes.HomeScene);
		UnityHost.RunSeconds(1f);
		Scenes.home.playButton.onClick.Invoke();
		string first = ReadSceneNames.sScenes[0];
		bool loaded = UnityHost.RunUntil(() => SceneManager.GetActiveScene().name == first, 600);
		Scenes.Level level = Scenes.level;
		UnityHost.RunUntil(() => level.gulti.SelectedBall != null, 600);
		UnityHost.RunSeconds(0.5f);

		// Drag the ball on the sling back over the touch plane and let go.
		Vector3 rest = level.gulti.SelectedBall.transform.position;
		for (int i = 0; i <= 15; i++)
		{
			Vector3 aim = i == 0 ? rest : new Vector3(rest.x, level.touchPlane.position.y + 0.01f, rest.z - 0.1f * i);
			Input.mousePosition = Camera.main.WorldToScreenPoint(aim);
			Input.SetMouseButton(0, true);
			UnityHost.Frame();
		}
		GameObject ball = level.gulti.SelectedBall;
		Input.SetMouseButton(0, false);
		UnityHost.Frame();
		Console.WriteLine("shot: the ball left the sling at " + ball.GetComponent<Rigidbody>().velocity + " from " + level.gulti.ExtremePos);
		bool hit = UnityHost.RunUntil(() => !level.cage, 120);
		Console.WriteLine("cage broken: " + hit + "; the bird flies off along its path from " + level.bird.transform.position);

		bool won = UnityHost.RunUntil(() => level.winWindow.GetBool("COME"), 900);
		UnityHost.RunSeconds(2.5f); // the stars come in
		int stars = EncryptedPlayerPrefs.GetInt(first + "Star Count");
		int score = Player.GetScore();
		int freed = BirdCounter.GetFreeBirdCount();
		if (won) level.nextButton.onClick.Invoke();
		string next = ReadSceneNames.sScenes[1];
		bool nextLoaded = won && UnityHost.RunUntil(() => SceneManager.GetActiveScene().name == next, 900);

		foreach (string line in Debug.Logs) Console.WriteLine("log: " + line);
		Console.WriteLine("first level loaded: " + loaded + " (" + first + ")");
		Console.WriteLine("freed birds: " + freed + " (shown: " + level.birdCountText.text + ")");
		Console.WriteLine("level won: " + won);
		Console.WriteLine("score: " + score + " (shown: " + level.scoreText.text + ")");
		Console.WriteLine("stars: " + stars);
		Console.WriteLine("next level loaded: " + nextLoaded + " (" + SceneManager.GetActiveScene().name + ")");
		return loaded && hit && won && nextLoaded && freed == 1 ? 0 : 1;
	}
}
