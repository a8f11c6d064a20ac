// Stand-in for Unity's engine, written for this project: its host side, which is not Unity's API. A host (the Player,
// the tests) feeds it keys, mouse and typed text, runs frames in Unity's order and reads what the GUI drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.StandIn
{
	public static class Engine
	{
		class Routine
		{
			internal MonoBehaviour owner;

			internal IEnumerator steps;

			internal int frame;
		}

		internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static readonly List<GameObject> objects = new List<GameObject>();

		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		internal static readonly List<Object> destroys = new List<Object>();

		static readonly List<Routine> coroutines = new List<Routine>();

		internal static int frame;

		internal static bool quitAsked;

		public static bool QuitAsked => quitAsked;

		public static IEnumerable<GameObject> Objects => objects;

		public static IReadOnlyList<string> ScreenItems { get; private set; } = new List<string>();

		public static void Hold(KeyCode key)
		{
			if (Input.held.Add(key))
			{
				Input.down.Add(key);
			}
		}

		public static void Release(KeyCode key)
		{
			if (Input.held.Remove(key))
			{
				Input.up.Add(key);
			}
		}

		public static void MoveMouse(float dx, float dy)
		{
			Input.mouseX += dx;
			Input.mouseY += dy;
		}

		public static void Click(float x, float y) => GUI.click = new Vector3(x, y, 0);

		public static void TypeText(string text) => GUI.typed += text;

		// One frame: Start for scripts not started yet, FixedUpdate, the physics step, Update, coroutines, LateUpdate, OnGUI, the destroys.
		public static void Frame()
		{
			// FixedUpdate and the physics step run exactly once per frame with Time.deltaTime,
			// unlike Unity, where they run on a fixed timestep zero or more times per frame.
			Send("FixedUpdate");
			foreach (Rigidbody body in objects.SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
			{
				body.Step(Time.deltaTime);
			}
			Send("Update");
			foreach (Routine routine in coroutines.ToList())
			{
				Resume(routine);
			}
			Send("LateUpdate");
			GUI.items = new List<string>();
			// OnGUI is sent once per frame, unlike Unity, which calls it several times a frame,
			// once per GUI event such as layout and repaint.
			Send("OnGUI");
			ScreenItems = GUI.items;
			destroys.ForEach(Remove);
			destroys.Clear();
			Input.down.Clear();
			Input.up.Clear();
			Input.mouseX = Input.mouseY = 0;
			GUI.click = null;
			GUI.typed = string.Empty;
			frame++;
		}

		// Forgets the whole world, as a new start of the program would.
		public static void Reset()
		{
			objects.Clear();
			behaviours.Clear();
			started.Clear();
			destroys.Clear();
			coroutines.Clear();
			Input.held.Clear();
			RenderSettings.skybox = null;
			quitAsked = false;
		}

		internal static void AddCoroutine(MonoBehaviour owner, IEnumerator steps) => coroutines.Add(new Routine { owner = owner, steps = steps, frame = frame });

		static void Send(string message)
		{
			for (int i = 0; i < behaviours.Count; i++)
			{
				if (started.Add(behaviours[i]))
				{
					Call(behaviours[i], "Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours.ToList())
			{
				Call(behaviour, message);
			}
		}

		static void Call(MonoBehaviour behaviour, string message) => Call(behaviour, behaviour.GetType().GetMethod(message, AnyInstance, Type.EmptyTypes), new object[0]);

		internal static void Call(object target, MethodInfo method, object[] args)
		{
			try
			{
				method?.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}

		static void Resume(Routine routine)
		{
			if (routine.owner.destroyed)
			{
				coroutines.Remove(routine);
				return;
			}
			if (routine.frame == frame || routine.steps.Current is WWW www && !www.isDone)
			{
				return;
			}
			routine.frame = frame;
			try
			{
				if (!routine.steps.MoveNext())
				{
					coroutines.Remove(routine);
				}
			}
			catch (Exception e)
			{
				coroutines.Remove(routine);
				Debug.LogError(e.GetType().Name + ": " + e.Message);
			}
		}

		static void Remove(Object o)
		{
			o.destroyed = true;
			if (o is GameObject gameObject)
			{
				objects.Remove(gameObject);
				gameObject.transform.parent?.children.Remove(gameObject.transform);
				foreach (Transform child in gameObject.transform.children.ToList())
				{
					Remove(child.gameObject);
				}
				foreach (Component component in gameObject.components)
				{
					component.destroyed = true;
					behaviours.Remove(component as MonoBehaviour);
				}
			}
			else if (o is Component component)
			{
				component.gameObject.components.Remove(component);
				behaviours.Remove(component as MonoBehaviour);
			}
		}
	}
}
