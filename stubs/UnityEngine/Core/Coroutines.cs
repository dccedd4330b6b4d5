// Stand-in for the Unity engine (coroutines and yield instructions): not Unity's code, written for this project's scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal IEnumerator root;
		internal object waitingOn;
		internal float waitUntil;
		internal int waitFrame;
		internal bool done;
	}

	/// <summary>Runs the scripts' coroutines at the points of the frame Unity runs them.</summary>
	internal static class Coroutines
	{
		internal static readonly List<Coroutine> running = new List<Coroutine>();
		internal enum Phase { Update, FixedUpdate, EndOfFrame }

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine, root = routine };
			running.Add(c);
			Step(c);
			return c;
		}

		internal static void Stop(Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in running.Where(which).ToList()) Finish(c);
		}

		static void Finish(Coroutine c)
		{
			c.done = true;
			running.Remove(c);
		}

		static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more) { Finish(c); return; }
			object y = c.routine.Current;
			c.waitingOn = y;
			c.waitFrame = Time.frameCount;
			if (y is WaitForSeconds w) c.waitUntil = Time.time + w.seconds;
			else if (y is IEnumerator nested) c.waitingOn = Start(c.owner, nested);
		}

		static bool Ready(Coroutine c, Phase phase)
		{
			object y = c.waitingOn;
			if (y is WaitForFixedUpdate) return phase == Phase.FixedUpdate;
			if (y is WaitForEndOfFrame) return phase == Phase.EndOfFrame;
			if (phase != Phase.Update) return false;
			if (y is WaitForSeconds) return Time.time >= c.waitUntil && Time.frameCount > c.waitFrame;
			if (y is Coroutine inner) return inner.done;
			if (y is AsyncOperation op) return op.isDone;
			return Time.frameCount > c.waitFrame;
		}

		internal static void Run(Phase phase)
		{
			foreach (Coroutine c in running.ToList())
			{
				if (c.done) continue;
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) { Finish(c); continue; }
				if (Ready(c, phase)) Step(c);
			}
		}
	}
}
