// Stand-in for the Unity engine's player loop and scene loading: it runs the game in frames of game
// time, finds each message (Awake, Start, Update, OnLevelWasLoaded, ...) by name as Unity does, and
// resumes coroutines and Invoke calls when they are due.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;

		private class Routine
		{
			public MonoBehaviour Owner;
			public IEnumerator Body;
			public double ResumeAt;
		}

		private class Invocation
		{
			public MonoBehaviour Owner;
			public string Method;
			public double Due;
		}

		internal static double now;
		private static readonly List<Routine> _routines = new List<Routine>();
		private static readonly List<Invocation> _invocations = new List<Invocation>();
		private static readonly Dictionary<Tuple<Type, string, bool>, MethodInfo> _messages = new Dictionary<Tuple<Type, string, bool>, MethodInfo>();

		/// <summary>Runs the game for the given seconds of game time, one frame after another.</summary>
		public static void Run(float seconds)
		{
			for (int frames = (int)Math.Round(seconds / FrameTime); frames > 0; frames--)
			{
				Frame();
			}
		}

		/// <summary>Destroys every object, kept ones too, and drops pending coroutines and calls, as a new launch.</summary>
		public static void Reset()
		{
			foreach (var go in GameObject.all.ToArray()) Object.Destroy(go);
			_routines.Clear();
			_invocations.Clear();
			AudioListener.pause = false;
			SceneManagement.SceneManager.active = new SceneManagement.Scene();
		}

		private static void Frame()
		{
			Time.deltaTime = FrameTime;
			now += FrameTime;
			var behaviours = GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.awoken).ToArray();
			foreach (var b in behaviours.Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start", null, false);
			}
			foreach (var b in behaviours.Where(b => !b.destroyed))
			{
				Send(b, "Update", null, false);
			}
			foreach (var routine in _routines.Where(r => r.ResumeAt <= now).ToArray())
			{
				var reply = routine.Body.Current as WWW;
				if (reply != null) reply.WaitForReply();
				Step(routine);
			}
			foreach (var call in _invocations.Where(i => i.Due <= now).ToArray())
			{
				_invocations.Remove(call);
				if (!call.Owner.destroyed) Send(call.Owner, call.Method, null, false);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { Owner = owner, Body = body };
			_routines.Add(routine);
			Step(routine);
		}

		private static void Step(Routine routine)
		{
			if (routine.Owner.destroyed || !routine.Body.MoveNext())
			{
				_routines.Remove(routine);
				return;
			}
			var wait = routine.Body.Current as WaitForSeconds;
			routine.ResumeAt = now + (wait != null ? wait.seconds : 0);
		}

		internal static void Invoke(MonoBehaviour owner, string method, float delay)
		{
			_invocations.Add(new Invocation { Owner = owner, Method = method, Due = now + delay });
		}

		/// <summary>
		/// Calls the named method, private ones too, on the component or its nearest base that has it;
		/// one that takes a parameter gets the value when one is sent.
		/// </summary>
		internal static void Send(MonoBehaviour target, string name, object value, bool withValue)
		{
			var key = Tuple.Create(target.GetType(), name, withValue);
			MethodInfo method;
			if (!_messages.TryGetValue(key, out method))
			{
				for (var t = target.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= (withValue ? 1 : 0))
						.OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
				}
				_messages[key] = method;
			}
			if (method == null) return;
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		internal static Scene active;

		public static Scene GetActiveScene()
		{
			return active;
		}

		/// <summary>
		/// Destroys every object that DontDestroyOnLoad did not keep, makes the scene active and sends
		/// OnLevelWasLoaded to the components that remain.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			foreach (var go in GameObject.all.Where(o => o.transform.parent == null && !o.keep).ToArray()) Object.Destroy(go);
			active.name = sceneName;
			foreach (var go in GameObject.all.Where(o => o.activeInHierarchy).ToArray())
			{
				go.SendMessage("OnLevelWasLoaded");
			}
		}
	}
}
