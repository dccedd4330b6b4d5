// Stand-in for the Unity engine (UnityEngine.RectTransform): not Unity's code, written for this project's scripts.
namespace UnityEngine
{
	/// <summary>
	/// A Transform with a UI rectangle. No layout runs: anchoredPosition is the local position's x and y, and rect is
	/// sizeDelta placed around the pivot (as when both anchors meet at one point).
	/// </summary>
	public class RectTransform : Transform
	{
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
		public Vector2 sizeDelta = new Vector2(100f, 100f);

		public Vector2 anchoredPosition
		{
			get { Vector3 p = localPosition; return new Vector2(p.x, p.y); }
			set { Vector3 p = localPosition; localPosition = new Vector3(value.x, value.y, p.z); }
		}

		public Vector3 anchoredPosition3D
		{
			get { return localPosition; }
			set { localPosition = value; }
		}

		public Rect rect { get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); } }

		public Vector2 offsetMin
		{
			get { return anchoredPosition - Vector2.Scale(sizeDelta, pivot); }
			set { Vector2 max = offsetMax; sizeDelta = max - value; anchoredPosition = value + Vector2.Scale(sizeDelta, pivot); }
		}

		public Vector2 offsetMax
		{
			get { return anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot); }
			set { Vector2 min = offsetMin; sizeDelta = value - min; anchoredPosition = min + Vector2.Scale(sizeDelta, pivot); }
		}

		public enum Axis { Horizontal = 0, Vertical = 1 }

		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			if (axis == Axis.Horizontal) sizeDelta = new Vector2(size, sizeDelta.y); else sizeDelta = new Vector2(sizeDelta.x, size);
		}

		public void GetWorldCorners(Vector3[] corners)
		{
			if (corners == null || corners.Length < 4) return;
			Rect r = rect;
			corners[0] = TransformPoint(new Vector3(r.x, r.y, 0f));
			corners[1] = TransformPoint(new Vector3(r.x, r.y + r.height, 0f));
			corners[2] = TransformPoint(new Vector3(r.x + r.width, r.y + r.height, 0f));
			corners[3] = TransformPoint(new Vector3(r.x + r.width, r.y, 0f));
		}
	}
}
