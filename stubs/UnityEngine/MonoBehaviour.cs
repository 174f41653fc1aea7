// Stand-in for Unity's MonoBehaviour: message methods found by name, coroutines and invokes, with Unity's semantics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal string methodName;
		internal float resumeAt;
		internal bool done;
		internal long startedFrame;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Coroutine> coroutines = new List<Coroutine>();
		internal List<Invocation> invokes = new List<Invocation>();

		internal class Invocation { public string method; public float at; public float repeat; }

		internal override void OnCloned()
		{
			awoken = started = false;
			coroutines = new List<Coroutine>();
			invokes = new List<Invocation>();
		}

		public static void print(object message) { Debug.Log(message); }

		/// <summary>Calls the most-derived declaration of a parameterless message method; returns what it returned.</summary>
		internal object Send(string method)
		{
			MethodInfo m = Engine.FindMethod(GetType(), method);
			if (m == null) return null;
			try
			{
				return m.Invoke(m.IsStatic ? null : this, null);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				return null;
			}
		}
		internal bool Has(string method) { return Engine.FindMethod(GetType(), method) != null; }

		public Coroutine StartCoroutine(string methodName)
		{
			// A missing method, or one that returns no IEnumerator, gives null here without a
			// message; Unity logs an error when it cannot start a coroutine by name.
			IEnumerator e = Send(methodName) as IEnumerator;
			return e == null ? null : Run(e, methodName);
		}
		public Coroutine StartCoroutine(IEnumerator routine) { return Run(routine, null); }

		Coroutine Run(IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine { routine = routine, methodName = name, startedFrame = Time.frameCount };
			coroutines.Add(c);
			Engine.Step(this, c);
			return c;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in coroutines) if (c.methodName == methodName) c.done = true;
			coroutines.RemoveAll(c => c.done);
		}
		public void StopAllCoroutines()
		{
			foreach (Coroutine c in coroutines) c.done = true;
			coroutines.Clear();
		}

		public void Invoke(string methodName, float time) { invokes.Add(new Invocation { method = methodName, at = Time.time + time, repeat = -1 }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { invokes.Add(new Invocation { method = methodName, at = Time.time + time, repeat = repeatRate }); }
		public void CancelInvoke() { invokes.Clear(); }
		public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.method == methodName); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
