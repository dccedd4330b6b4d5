// Stand-in for the Unity engine's Java bridge (AndroidJavaObject, AndroidJavaClass): not Unity's code. It finds the
// stand-in of the named Java class among the loaded C# classes (same full name) and calls its members by name.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		const BindingFlags Members = BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.IgnoreCase;
		internal readonly Type type;
		internal readonly object target;

		public AndroidJavaObject(string className, params object[] args)
		{
			type = FindClass(className);
			target = Activator.CreateInstance(type, Unwrap(args));
		}
		internal AndroidJavaObject(Type type, object target) { this.type = type; this.target = target; }

		internal static Type FindClass(string className)
		{
			string name = className.Replace('/', '.').Replace('$', '+');
			Type found = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
			if (found == null) throw new Exception("java.lang.ClassNotFoundException: " + className);
			return found;
		}

		static object[] Unwrap(object[] args) { return (args ?? new object[0]).Select(a => a is AndroidJavaObject j ? j.target : a).ToArray(); }

		static T Wrap<T>(object value)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return value == null ? default(T) : (T)(object)new AndroidJavaObject(value.GetType(), value);
			return value == null ? default(T) : (T)Convert.ChangeType(value, typeof(T));
		}

		object Invoke(string methodName, object[] args)
		{
			object[] plain = Unwrap(args);
			// Picks the first member with this name and argument count, static or instance alike,
			// where Unity matches the Java method by the arguments' signature.
			MethodInfo m = type.GetMethods(Members).FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == plain.Length);
			if (m == null) throw new Exception("java.lang.NoSuchMethodError: " + methodName);
			return m.Invoke(m.IsStatic ? null : target, plain);
		}

		object Read(string fieldName)
		{
			FieldInfo f = type.GetField(fieldName, Members);
			if (f != null) return f.GetValue(f.IsStatic ? null : target);
			PropertyInfo p = type.GetProperty(fieldName, Members);
			if (p == null) throw new Exception("java.lang.NoSuchFieldError: " + fieldName);
			return p.GetValue(p.GetMethod.IsStatic ? null : target);
		}

		public T Call<T>(string methodName, params object[] args) { return Wrap<T>(Invoke(methodName, args)); }
		public void CallStatic(string methodName, params object[] args) { Invoke(methodName, args); }
		public T GetStatic<T>(string fieldName) { return Wrap<T>(Read(fieldName)); }
		/// <summary>
		/// Does nothing here; Unity's Dispose releases the reference to the Java object.
		/// </summary>
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(FindClass(className), null) { }
	}
}
