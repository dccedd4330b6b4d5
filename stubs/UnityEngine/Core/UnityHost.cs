// Stand-in for the Unity engine's player loop: not Unity's code. Unity has no such class; the host's part
// (the example and the tests) uses it to build scenes and run frames.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class UnityHost
	{
		/// <summary>Unscaled seconds one frame lasts.</summary>
		public static float FrameTime = 1f / 60f;
		/// <summary>Builds the objects of the scene of that name when it loads; scenes are not written.</summary>
		public static Action<string> SceneBuilder;
		/// <summary>The scenes in build order, for Application.LoadLevel(index).</summary>
		public static readonly List<string> BuildScenes = new List<string>();
		/// <summary>Static state of the stand-ins registers its clearing here.</summary>
		public static event Action OnReset;

		internal static bool building;
		static bool inFrame;
		static float fixedAccumulator;
		internal static readonly List<Object> pendingDestroys = new List<Object>();
		internal static readonly List<KeyValuePair<float, Object>> timedDestroys = new List<KeyValuePair<float, Object>>();
		internal static string pendingScene;
		internal static readonly List<AsyncOperation> loading = new List<AsyncOperation>();

		/// <summary>Runs the build with Awake and OnEnable held back, then wakes what it made, as a scene load does.</summary>
		public static void Build(Action build)
		{
			bool outer = !building;
			building = true;
			try { build(); }
			finally { if (outer) building = false; }
			if (outer) foreach (GameObject go in GameObject.SceneObjects()) if (go.transform.parentTransform == null) Activate(go);
		}

		/// <summary>A new object that is a prefab: the game only copies it; it gets no messages and is not found.</summary>
		public static GameObject NewPrefab(string name)
		{
			var go = new GameObject(name, false) { isPrefab = true };
			return go;
		}

		public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }
		public static void RunSeconds(float seconds) { Frames(Mathf.CeilToInt(seconds / FrameTime)); }
		/// <summary>Runs frames until the condition holds; false when it never did within maxFrames.</summary>
		public static bool RunUntil(Func<bool> condition, int maxFrames = 3000)
		{
			for (int i = 0; i < maxFrames; i++) { if (condition()) return true; Frame(); }
			return condition();
		}

		public static void Frame()
		{
			inFrame = true;
			Time.unscaledDeltaTime = FrameTime;
			Time.unscaledTime += FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			Input.BeginFrame();
			StartPending();
			fixedAccumulator += Time.deltaTime;
			float delta = Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime - 1e-5f && Time.fixedDeltaTime > 0f)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				CallAll("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				Coroutines.Run(Coroutines.Phase.FixedUpdate);
			}
			Time.deltaTime = delta;
			StartPending();
			CallAll("Update");
			Coroutines.Run(Coroutines.Phase.Update);
			CallAll("LateUpdate");
			GUI.BeginFrame();
			CallAll("OnGUI");
			CallAll("OnGUI");
			Coroutines.Run(Coroutines.Phase.EndOfFrame);
			EndOfFrame();
			Input.EndFrame();
			inFrame = false;
		}

		static void EndOfFrame()
		{
			foreach (var due in timedDestroys.Where(d => d.Key <= Time.time).ToList())
			{
				timedDestroys.Remove(due);
				Object.Destroy(due.Value);
			}
			// Destroy calls made by OnDisable/OnDestroy here are taken in the same pass, not dropped.
			while (pendingDestroys.Count > 0)
			{
				List<Object> due = pendingDestroys.ToList();
				pendingDestroys.Clear();
				foreach (Object o in due) DestroyNow(o);
			}
			foreach (AsyncOperation op in loading.ToList())
			{
				op.frames++;
				op.progress = Mathf.Min(0.9f, op.frames * 0.3f);
				if (op.frames < 3) continue;
				loading.Remove(op);
				LoadNow(op.sceneName);
				op.progress = 1f;
				op.isDone = true;
			}
			if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadNow(s); }
		}

		internal static void LoadScene(string name)
		{
			if (inFrame) pendingScene = name; else LoadNow(name);
		}

		static void LoadNow(string name)
		{
			foreach (GameObject go in GameObject.SceneObjects().Where(g => g.transform.parentTransform == null && !g.keepOnLoad)) DestroyNow(go);
			SceneManager.active = new Scene(name);
			Build(() => SceneBuilder?.Invoke(name));
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (GameObject go in GameObject.SceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToList())
						if (c is MonoBehaviour mb && mb.enableCalled && mb.enabled && mb) yield return mb;
		}

		static void CallAll(string message)
		{
			foreach (MonoBehaviour mb in Live().ToList())
				if (mb && mb.enableCalled && (message == "FixedUpdate" || message == "OnGUI" || mb.started)) Messages.Send(mb, message, null, false);
		}

		static void StartPending()
		{
			foreach (MonoBehaviour mb in Live().Where(b => !b.started).ToList())
			{
				if (!mb || !mb.enableCalled || mb.started) continue;
				mb.started = true;
				Messages.Send(mb, "Start", null, false);
			}
		}

		internal static void Activate(GameObject go)
		{
			if (building || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToList())
			{
				if (!c || !go.activeInHierarchy) continue;
				if (c is Behaviour b)
				{
					if (!b.awoken) Wake(b);
					else if (b.enabled && !b.enableCalled) Enable(b);
				}
				else c.EngineEnable();
			}
			foreach (Transform child in go.transform.children.ToList()) Activate(child.gameObject);
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToList())
				if (c is Behaviour b && b.enableCalled) Disable(b);
			Coroutines.Stop(c => c.owner.gameObject == go);
			foreach (Transform child in go.transform.children.ToList()) Deactivate(child.gameObject);
		}

		internal static void Wake(Component c)
		{
			if (!(c is Behaviour b)) { c.EngineEnable(); return; }
			b.awoken = true;
			if (b is MonoBehaviour mb) Messages.Send(mb, "Awake", null, false);
			if (b && b.enabled && !b.enableCalled && b.gameObject.activeInHierarchy) Enable(b);
		}

		internal static void Enable(Behaviour b)
		{
			b.enableCalled = true;
			b.EngineEnable();
			if (b is MonoBehaviour mb) Messages.Send(mb, "OnEnable", null, false);
		}

		internal static void Disable(Behaviour b)
		{
			b.enableCalled = false;
			b.EngineDisable();
			if (b is MonoBehaviour mb) Messages.Send(mb, "OnDisable", null, false);
		}

		internal static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj)) return;
			if (obj is GameObject go)
			{
				var tree = go.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToList();
				foreach (GameObject g in tree)
					foreach (Component c in g.components.ToList()) if (c is Behaviour b && b.enableCalled) Disable(b);
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.components.ToList())
					{
						if (c is MonoBehaviour mb && mb.awoken) Messages.Send(mb, "OnDestroy", null, false);
						c.destroyed = true;
					}
					g.destroyed = true;
					GameObject.all.Remove(g);
				}
				Coroutines.Stop(c => c.owner.gameObject.destroyed);
				if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
				return;
			}
			if (obj is Component comp && !(comp is Transform))
			{
				if (comp is Behaviour b && b.enableCalled) Disable(b);
				if (comp is MonoBehaviour mb && mb.awoken) Messages.Send(mb, "OnDestroy", null, false);
				comp.destroyed = true;
				comp.gameObject.components.Remove(comp);
				Coroutines.Stop(c => c.owner == comp);
				return;
			}
			if (!(obj is Component)) obj.destroyed = true;
		}

		/// <summary>Clears the engine between runs: every object is destroyed (OnDisable and OnDestroy run), then time,
		/// input, saved prefs, logs and the stand-ins' own state start anew.</summary>
		public static void Reset()
		{
			foreach (GameObject go in GameObject.all.Where(g => g.transform.parentTransform == null).ToList())
			{
				try { DestroyNow(go); } catch (Exception) { }
			}
			GameObject.all.Clear();
			Coroutines.running.Clear();
			pendingDestroys.Clear(); timedDestroys.Clear(); loading.Clear();
			pendingScene = null; building = false; inFrame = false; fixedAccumulator = 0f; FrameTime = 1f / 60f;
			SceneBuilder = null;
			BuildScenes.Clear();
			SceneManager.active = new Scene("");
			Time.Reset();
			Input.Reset();
			PlayerPrefs.DeleteAll();
			Debug.Logs.Clear();
			OnReset?.Invoke();
		}
	}
}
