// Stand-in for the Unity engine (UnityEngine.Camera): not Unity's code, written for this project's scripts.
using System;

namespace UnityEngine
{
	/// <summary>
	/// A camera looking down its transform's forward (+z) axis. Screen points are pixels from the
	/// bottom-left of Screen.width x Screen.height; the camera's rect picks its part of the screen.
	/// </summary>
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		/// <summary>Viewport rectangle in normalised screen coordinates.</summary>
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

		float? m_Aspect;
		/// <summary>Width over height of the camera's pixel rectangle unless set explicitly.</summary>
		public float aspect
		{
			get { return m_Aspect ?? (pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f); }
			set { m_Aspect = value; }
		}

		public Rect pixelRect
		{
			get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); }
		}
		public int pixelWidth { get { return (int)Math.Round(pixelRect.width); } }
		public int pixelHeight { get { return (int)Math.Round(pixelRect.height); } }

		/// <summary>The first enabled camera on an active object tagged "MainCamera", or null.</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in Object.FindObjectsOfType<Camera>())
					if (c.enabled && c.gameObject.activeInHierarchy && c.gameObject.CompareTag("MainCamera")) return c;
				return null;
			}
		}

		// Camera-local point for a viewport position (0..1) at the given depth along forward.
		Vector3 ViewportToLocal(float vx, float vy, float z)
		{
			float nx = vx * 2f - 1f, ny = vy * 2f - 1f;
			float halfH = orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3(nx * halfH * aspect, ny * halfH, z);
		}

		Vector3 LocalToViewport(Vector3 local)
		{
			float halfH = orthographic ? orthographicSize : local.z * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			if (halfH == 0f) return new Vector3(0.5f, 0.5f, local.z);
			return new Vector3((local.x / (halfH * aspect) + 1f) * 0.5f, (local.y / halfH + 1f) * 0.5f, local.z);
		}

		Vector3 ToWorld(Vector3 local) { return transform.position + transform.rotation * local; }
		Vector3 ToLocal(Vector3 world) { return Quaternion.Inverse(transform.rotation) * (world - transform.position); }

		public Vector3 ScreenToViewportPoint(Vector3 p)
		{
			Rect r = pixelRect;
			return new Vector3(r.width != 0f ? (p.x - r.x) / r.width : 0f, r.height != 0f ? (p.y - r.y) / r.height : 0f, p.z);
		}
		public Vector3 ViewportToScreenPoint(Vector3 v)
		{
			Rect r = pixelRect;
			return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z);
		}

		/// <summary>A ray from the near plane through the screen point (z ignored).</summary>
		public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
		public Ray ViewportPointToRay(Vector3 position)
		{
			Vector3 near = ViewportToLocal(position.x, position.y, nearClipPlane);
			Vector3 dir = orthographic ? Vector3.forward : near;
			return new Ray(ToWorld(near), transform.rotation * dir);
		}

		/// <summary>Viewport x, y of the world point, and its depth in front of the camera as z.</summary>
		public Vector3 WorldToViewportPoint(Vector3 position) { return LocalToViewport(ToLocal(position)); }
		public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
	}
}
