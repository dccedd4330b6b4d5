// Stand-in for the Unity engine (UnityEngine.Renderer, MeshRenderer, SkinnedMeshRenderer, SpriteRenderer, TrailRenderer, Material, Shader): not Unity's code, written for this project's scripts.
namespace UnityEngine
{
	public class Shader : Object { }

	public class Material : Object
	{
		public int renderQueue = 2000;

		public Material(Shader shader) { if (shader != null) name = shader.name; }
		public Material(Material source)
		{
			if (source == null) return;
			name = source.name;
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
		public void SetBlendShapeWeight(int index, float value) { }
	}

	public class SpriteRenderer : Renderer { }

	public class TrailRenderer : Renderer { }
}
