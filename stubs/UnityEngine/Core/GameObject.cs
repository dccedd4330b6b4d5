// Stand-in for the Unity engine (UnityEngine.GameObject): not Unity's code, written for this project's scripts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		/// <summary>Every live object, scene objects and prefabs, in creation order.</summary>
		internal static readonly List<GameObject> all = new List<GameObject>();

		[NoClone] internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		[NoClone] internal bool isPrefab;
		[NoClone] internal bool keepOnLoad;
		/// <summary>
		/// Takes any string in this stub; Unity throws when a tag that is not defined in its tag
		/// list is assigned.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components) : this(name, false)
		{
			foreach (Type t in components) AddComponent(t);
			EnterScene(this);
		}
		internal GameObject(string name, bool unused)
		{
			this.name = name;
			all.Add(this);
			AttachComponent(typeof(Transform));
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		/// <summary>In a loaded scene: not a prefab, nor under one.</summary>
		internal bool inScene { get { return !transform.root.gameObject.isPrefab; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parentTransform) if (!t.gameObject.activeSelfValue) return false;
				return inScene && !destroyed;
			}
		}

		internal static IEnumerable<GameObject> SceneObjects() { return all.Where(g => !g.destroyed && g.inScene).ToList(); }

		public bool CompareTag(string t) { return tag == t; }

		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			bool now = activeInHierarchy;
			if (was && !now) UnityHost.Deactivate(this);
			else if (!was && now) UnityHost.Activate(this);
		}

		/// <summary>Brings a new hierarchy to life: Awake and OnEnable, unless the host is still building a scene.</summary>
		internal static void EnterScene(GameObject go)
		{
			if (go.activeInHierarchy) UnityHost.Activate(go);
		}

		internal Component AttachComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			Cloner.FillSerialized(c);
			if (c is Transform t && components.Count > 0)
			{
				var old = (Transform)components[0];
				t.TakeOver(old);
				old.destroyed = true;
				components[0] = t;
			}
			else components.Add(c);
			return c;
		}

		public Component AddComponent(Type type)
		{
			Component c = AttachComponent(type);
			if (activeInHierarchy && !UnityHost.building) UnityHost.Wake(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() { return transform.GetComponent<T>(); }
		public T[] GetComponents<T>() { return transform.GetComponents<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return transform.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return transform.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return transform.GetComponentInParent<T>(); }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToList())
				if (c is MonoBehaviour mb && mb) received |= Messages.Send(mb, methodName, value, true);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			// Matches the whole name only; Unity reads a name containing '/' as a path through the
			// hierarchy.
			return SceneObjects().FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		}
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// An unknown tag just finds nothing here, where Unity throws a UnityException for a
			// tag that is not defined.
			return SceneObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}
}
