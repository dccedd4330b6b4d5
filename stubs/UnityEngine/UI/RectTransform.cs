// Stand-in for the Unity engine (UnityEngine.RectTransform): not Unity's code, written for this project's scripts.
namespace UnityEngine
{
	/// <summary>
	/// A Transform with a UI rectangle. No layout runs.
	/// </summary>
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100f, 100f);
	}
}
