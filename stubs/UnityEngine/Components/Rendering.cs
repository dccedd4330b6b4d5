// Stand-in for the Unity engine (UnityEngine.Renderer, MeshRenderer, SkinnedMeshRenderer, SpriteRenderer, TrailRenderer, Material, Shader): not Unity's code, written for this project's scripts.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		/// <summary>Any name is found: the stand-in has no shader library, so this returns a shader that carries the name.</summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public int renderQueue = 2000;

		public Material(Shader shader) { this.shader = shader; if (shader != null) name = shader.name; }
		public Material(Material source)
		{
			if (source == null) return;
			name = source.name;
			shader = source.shader;
			color = source.color;
			mainTexture = source.mainTexture;
			renderQueue = source.renderQueue;
		}
	}

	public class Renderer : Component
	{
		bool enabledValue = true;
		Material shared;
		// The per-renderer copy made by the material getter; a clone made by Instantiate makes its own.
		[NoClone] Material instance;

		public bool enabled { get { return enabledValue; } set { enabledValue = value; } }
		public bool isVisible { get { return enabledValue && gameObject != null && gameObject.activeInHierarchy; } }

		public Material sharedMaterial
		{
			get { return shared; }
			set { shared = value; instance = null; }
		}

		/// <summary>The renderer's own material: the first get copies the shared material (" (Instance)" added to the name), as Unity does.</summary>
		public Material material
		{
			get
			{
				if (instance == null || instance != shared)
				{
					instance = shared != null ? new Material(shared) : new Material((Shader)null);
					instance.name = (shared != null ? shared.name : "Default-Material") + " (Instance)";
					shared = instance;
				}
				return instance;
			}
			set { shared = value; instance = value; }
		}

		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		readonly Dictionary<int, float> blendShapeWeights = new Dictionary<int, float>();

		public void SetBlendShapeWeight(int index, float value) { blendShapeWeights[index] = value; }
		public float GetBlendShapeWeight(int index) { return blendShapeWeights.TryGetValue(index, out float w) ? w : 0f; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX;
		public bool flipY;
	}

	public class TrailRenderer : Renderer
	{
		public float time = 5f;
		public float startWidth = 1f;
		public float endWidth = 1f;
		public bool emitting = true;
		public bool autodestruct;
		/// <summary>How many times Clear() was called (host-side, not Unity's).</summary>
		public int clearCount;
		public void Clear() { clearCount++; }
	}
}
