// Stand-in for the Unity engine (UnityEngine.Object and attributes): not Unity's code, written for this project's scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	/// <summary>Engine fields that Instantiate sets itself instead of copying.</summary>
	[AttributeUsage(AttributeTargets.Field)] internal sealed class NoClone : Attribute { }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }

	public class Object
	{
		static int nextId = 1;
		[NoClone] int id = nextId++;
		[NoClone] internal bool destroyed;
		[NoClone] internal bool destroyQueued;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }
		public int GetInstanceID() { return id; }
		/// <summary>
		/// Gives the bare type name, as "Cube (GameObject)"; Unity puts the full type name with its
		/// namespace in the brackets, as "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
		public override int GetHashCode() { return id; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj) || obj.destroyQueued) return;
			if (t > 0f) { UnityHost.timedDestroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj)); return; }
			obj.destroyQueued = true;
			UnityHost.pendingDestroys.Add(obj);
		}
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// For a child this marks its root's whole hierarchy; Unity applies DontDestroyOnLoad
			// only to root objects and components on them, and logs a warning otherwise.
			if (go) go.transform.root.gameObject.keepOnLoad = true;
		}

		/// <summary>Active objects of the loaded scenes; prefabs are not found.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in GameObject.SceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components) if (type.IsInstanceOfType(c) && c) found.Add(c);
			}
			return found.ToArray();
		}

		public static Object Instantiate(Object original) { return Cloner.Clone(original, null, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, position, rotation, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Cloner.Clone(original, position, rotation, parent); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Clone(original, position, rotation, null); }
	}

	/// <summary>Instantiate's deep copy: the hierarchy, its components and their serialized fields, with
	/// references into the original's hierarchy pointed at the copy.</summary>
	static class Cloner
	{
		static readonly Assembly engine = typeof(Object).Assembly;

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
		{
			if (IsNullObj(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, map, null);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map.ToList())
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
				else if (pair.Key is Transform t) CopyFields(t, (Component)pair.Value, map);
			Transform tr = copy.transform;
			if (parent != null) tr.SetParent(parent, position.HasValue);
			if (position.HasValue) tr.position = position.Value;
			if (rotation.HasValue) tr.rotation = rotation.Value;
			if (parent == null || parent.gameObject.inScene) GameObject.EnterScene(copy);
			return map[original];
		}

		static bool IsNullObj(Object o) { return !o; }

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map, Transform parent)
		{
			var go = new GameObject(source.name, false);
			go.tag = source.tag; go.layer = source.layer; go.activeSelfValue = source.activeSelf;
			map[source] = go;
			foreach (Component c in source.components)
			{
				if (!c) continue;
				Component n = c is Transform && go.components.Count > 0 && go.components[0].GetType() == c.GetType()
					? go.components[0] : go.AttachComponent(c.GetType());
				map[c] = n;
			}
			go.transform.parentTransform = parent;
			if (parent != null) parent.children.Add(go.transform);
			foreach (Transform child in source.transform.children.ToList()) CopyTree(child.gameObject, map, go.transform);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
			{
				bool engineType = t.Assembly == engine;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NoClone)) || f.IsInitOnly && !engineType) continue;
					if (!engineType && !f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
					if (!engineType && (f.Attributes.HasFlag(FieldAttributes.NotSerialized) || typeof(Delegate).IsAssignableFrom(f.FieldType))) continue;
					f.SetValue(to, CloneValue(f.GetValue(from), map, 0));
				}
			}
		}

		/// <summary>As after Unity's deserialization: a script's serialized arrays, lists, strings and
		/// serializable classes are never null.</summary>
		internal static void FillSerialized(Component c)
		{
			for (Type t = c.GetType(); t != null && t.Assembly != engine; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.GetValue(c) != null || f.Attributes.HasFlag(FieldAttributes.NotSerialized) || f.IsInitOnly || !f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
					Type ft = f.FieldType;
					if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft == typeof(string)) f.SetValue(c, "");
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)
						|| ft.IsClass && !typeof(Object).IsAssignableFrom(ft) && ft.IsDefined(typeof(SerializableAttribute)) && ft.GetConstructor(Type.EmptyTypes) != null)
						f.SetValue(c, Activator.CreateInstance(ft));
				}
		}

		internal static object CloneValue(object v, Dictionary<Object, Object> map, int depth)
		{
			// Past depth 8 the clone shares the original's value by reference, which Unity's copy
			// of plain serialized objects never does.
			if (v == null || depth > 8) return v;
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || v is Delegate || t.IsValueType) return v;
			if (v is Array a)
			{
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CloneValue(a.GetValue(i), map, depth + 1), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var n = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) n.Add(CloneValue(e, map, depth + 1));
				return n;
			}
			// The clone gets a shallow copy of a dictionary or hash set here; Unity does not
			// serialize these types, so its Instantiate does not carry their contents over.
			if (t.IsGenericType && (t.GetGenericTypeDefinition() == typeof(Dictionary<,>) || t.GetGenericTypeDefinition() == typeof(HashSet<>)))
				return Activator.CreateInstance(t, v);
			if (t.IsDefined(typeof(SerializableAttribute)) && t.Assembly != typeof(object).Assembly || t.Assembly == engine)
			{
				// MemberwiseClone keeps the value's runtime type; Unity serializes such a field by
				// its declared type, so a derived instance comes back as the declared class.
				object n = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
				for (Type c = t; c != null && c != typeof(object); c = c.BaseType)
					foreach (FieldInfo f in c.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(n, CloneValue(f.GetValue(v), map, depth + 1));
				return n;
			}
			return v;
		}
	}
}
