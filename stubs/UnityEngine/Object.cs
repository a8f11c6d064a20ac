// Stand-in for Unity's engine, written for this project (not Unity's code): objects, game objects and components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		static bool IsNull(Object o) => o is null || o.destroyed;

		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static implicit operator bool(Object o) => !IsNull(o);

		public override bool Equals(object other) => other is Object o ? this == o : other is null && IsNull(this);

		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object o)
		{
			if (o is not null)
			{
				Engine.destroys.Add(o);
			}
		}

		/// <summary>
		/// Only a Prefab loaded through Resources is cloned here; Unity can clone any Object, but
		/// this stub throws Unity's null-object message for anything else.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original is not Prefab prefab)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			return prefab.Build(position, rotation);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";

		public Transform transform { get; }

		public GameObject()
		{
			name = "New Game Object";
			transform = (Transform) AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component => (T) AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component component = (Component) Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				Engine.behaviours.Add(behaviour);
			}
			return component;
		}

		public Component AddComponent(string className)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == className && typeof(Component).IsAssignableFrom(t));
			if (type == null)
			{
				Debug.LogError("Can't add component because class '" + className + "' doesn't exist!");
				return null;
			}
			return AddComponent(type);
		}

		public T GetComponent<T>() where T : Component => (T) GetComponent(typeof(T));

		public Component GetComponent(Type type) => Alive().components.FirstOrDefault(type.IsInstanceOfType);

		public Component GetComponent(string className) => Alive().components.FirstOrDefault(c => c.GetType().Name == className);

		GameObject Alive() => destroyed ? throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.") : this;

		public Component[] GetComponentsInChildren(Type type) =>
			components.Where(type.IsInstanceOfType).Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren(type))).ToArray();

		public void SendMessage(string methodName, object value = null)
		{
			object[] args = value == null ? new object[0] : new object[] { value };
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo method = behaviour.GetType().GetMethods(Engine.AnyInstance).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
				if (method != null)
				{
					received = true;
					Engine.Call(behaviour, method, args);
				}
			}
			if (!received)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>
		/// An undefined tag gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => !o.destroyed && o.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public string tag => gameObject.tag;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		public Component GetComponent(string className) => gameObject.GetComponent(className);

		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
	}

	internal class MissingReferenceException : SystemException
	{
		internal MissingReferenceException(string message) : base(message)
		{
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Returns nothing here, unlike Unity's StartCoroutine, which returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				Engine.AddCoroutine(this, routine);
			}
		}
	}
}
