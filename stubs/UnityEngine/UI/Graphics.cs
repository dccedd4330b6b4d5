// Stand-in for the Unity engine (UnityEngine.UI.Graphic, Text, Image): not Unity's code, written for this project's scripts.
namespace UnityEngine.UI
{
	public abstract class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}
}
