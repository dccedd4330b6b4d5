// Stand-in for the Unity engine (Component, Behaviour, MonoBehaviour): not Unity's code, written for this project's scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		[NoClone] internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag(string t) { return go.tag == t; }

		/// <summary>
		/// Skips a component queued by Destroy, unlike Unity, where a destroyed component stays
		/// visible to GetComponent until the destruction runs after the current Update loop;
		/// GetComponents below does not skip it.
		/// </summary>
		public T GetComponent<T>() { return go.components.Where(c => c && !c.destroyQueued).OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return go.components.Where(c => c).OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var found = new List<T>();
			Collect(transform, includeInactive, found);
			return found.ToArray();
		}
		static void Collect<T>(Transform t, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !t.gameObject.activeSelf) return;
			found.AddRange(t.gameObject.components.Where(c => c).OfType<T>());
			foreach (Transform child in t.children.ToList()) Collect(child, includeInactive, found);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parentTransform)
			{
				T c = t.gameObject.components.Where(x => x).OfType<T>().FirstOrDefault();
				if (c != null) return c;
			}
			return default(T);
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.SendMessage(methodName, value, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, null, options); }

		/// <summary>Engine hooks for the stand-in's own components (playOnAwake and the like).</summary>
		internal virtual void EngineEnable() { }
		internal virtual void EngineDisable() { }
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;
		[NoClone] internal bool awoken;
		[NoClone] internal bool started;
		[NoClone] internal bool enableCalled;

		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				if (!awoken || !gameObject.activeInHierarchy || UnityHost.building) return;
				if (value) UnityHost.Enable(this); else UnityHost.Disable(this);
			}
		}
		public bool isActiveAndEnabled { get { return enabledValue && go != null && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Coroutines.Start(this, routine); }
		public void StopCoroutine(IEnumerator routine) { Coroutines.Stop(c => c.routine == routine || c.root == routine); }
	}

	/// <summary>Calls a script's messages by name: the most derived method, public or private.</summary>
	internal static class Messages
	{
		static readonly Dictionary<(Type, string, bool), MethodInfo> cache = new Dictionary<(Type, string, bool), MethodInfo>();

		internal static MethodInfo Find(Type type, string name, bool withArg)
		{
			var key = (type, name, withArg);
			if (cache.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
			{
				MethodInfo[] methods = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && !m.IsGenericMethodDefinition).ToArray();
				found = methods.FirstOrDefault(m => m.GetParameters().Length == (withArg ? 1 : 0))
					?? methods.FirstOrDefault(m => m.GetParameters().Length <= 1);
			}
			cache[key] = found;
			return found;
		}

		/// <summary>Calls the message; a method that returns IEnumerator runs as a coroutine. False when the script has none.</summary>
		internal static bool Send(MonoBehaviour mb, string name, object arg, bool withArg)
		{
			MethodInfo m = Find(mb.GetType(), name, withArg);
			if (m == null) return false;
			try
			{
				if (m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null) is IEnumerator routine) Coroutines.Start(mb, routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			return true;
		}
	}
}
