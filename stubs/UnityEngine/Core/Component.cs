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

		public T GetComponent<T>() { return go.components.Where(c => c && !c.destroyQueued).OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return go.components.FirstOrDefault(c => c && type.IsInstanceOfType(c)); }
		public Component GetComponent(string type) { return go.components.FirstOrDefault(c => c && c.GetType().Name == type); }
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
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.BroadcastMessage(methodName, value, options); }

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
		public bool useGUILayout = true;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Coroutines.Start(this, routine); }
		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			return Messages.Invoke(this, methodName, value, false) as Coroutine;
		}
		public void StopCoroutine(IEnumerator routine) { Coroutines.Stop(c => c.routine == routine || c.root == routine); }
		public void StopCoroutine(Coroutine routine) { Coroutines.Stop(c => c == routine); }
		public void StopCoroutine(string methodName) { Coroutines.Stop(c => c.owner == this && c.method == methodName); }
		public void StopAllCoroutines() { Coroutines.Stop(c => c.owner == this); }

		public void Invoke(string methodName, float time) { StartCoroutine(Delayed(methodName, time, -1f)); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { StartCoroutine(Delayed(methodName, time, repeatRate)); }
		public void CancelInvoke() { Coroutines.Stop(c => c.owner == this && c.method == "<invoke>"); }
		IEnumerator Delayed(string methodName, float time, float repeat)
		{
			Coroutines.Tag(this, "<invoke>");
			yield return new WaitForSeconds(time);
			do
			{
				Messages.Send(this, methodName, null, false);
				if (repeat >= 0f) yield return new WaitForSeconds(repeat);
			} while (repeat >= 0f);
		}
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
			if (Find(mb.GetType(), name, withArg) == null) return false;
			Invoke(mb, name, arg, withArg);
			return true;
		}

		internal static object Invoke(MonoBehaviour mb, string name, object arg, bool withArg)
		{
			MethodInfo m = Find(mb.GetType(), name, withArg);
			if (m == null) return null;
			object result = null;
			try
			{
				result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
			if (result is IEnumerator routine)
			{
				Coroutine c = Coroutines.Start(mb, routine);
				if (c != null) c.method = name;
				return c;
			}
			return result;
		}
	}
}
