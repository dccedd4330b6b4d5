// Shared host-side helpers for the tests: a fresh engine for each test, scene objects, inspector values.
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class HostTest : IDisposable
{
	protected HostTest()
	{
		UnityHost.Reset();
		Debug.Quiet = true;
		UnityEngine.Random.InitState(1);
	}

	public void Dispose() { UnityHost.Reset(); }

	/// <summary>A scene object holding T; build several inside UnityHost.Build so Awake runs once all exist.</summary>
	protected static T Make<T>(string name = null, string tag = null, Transform parent = null) where T : Component
	{
		var go = new GameObject(name ?? typeof(T).Name);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.SetParent(parent, false);
		return go.AddComponent<T>();
	}

	/// <summary>Sets a field as the scene's inspector would, private ones too.</summary>
	protected static void Set(object target, string field, object value) { Field(target.GetType(), field).SetValue(target, value); }
	protected static T Get<T>(object target, string field) { return (T)Field(target.GetType(), field).GetValue(target); }
	protected static T GetStatic<T>(Type type, string field) { return (T)Field(type, field).GetValue(null); }
	protected static object Call(object target, string method, params object[] args)
	{
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Array.ConvertAll(args, a => a.GetType()), null);
			if (m != null) return m.Invoke(target, args);
		}
		throw new MissingMethodException(target.GetType().Name, method);
	}

	static FieldInfo Field(Type type, string name)
	{
		for (Type t = type; t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			if (f != null) return f;
		}
		throw new MissingFieldException(type.Name, name);
	}
}
