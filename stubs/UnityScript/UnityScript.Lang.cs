// A small working replacement, written for this project, for the UnityScript.Lang runtime members that the game's compiled
// UnityScript calls: late-bound calls and properties by reflection, the JavaScript-like Array and the builtins.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		// Calls the method of that name whose parameters take the arguments (by count, then by type).
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			MethodInfo method = target.GetType().GetMethods(AnyInstance)
				.Where(m => m.Name == name && m.GetParameters().Length == args.Length)
				.OrderByDescending(m => m.GetParameters().Zip(args, (p, a) => a == null ? !p.ParameterType.IsValueType : p.ParameterType.IsInstanceOfType(a)).Count(fits => fits))
				.FirstOrDefault() ?? throw new MissingMethodException(target.GetType().Name, name);
			object[] coerced = method.GetParameters().Zip(args, (p, a) => RuntimeServices.Coerce(a, p.ParameterType)).ToArray();
			try
			{
				return method.Invoke(target, coerced);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		public static object GetProperty(object target, string name) =>
			target.GetType().GetProperty(name, AnyInstance)?.GetValue(target) ?? target.GetType().GetField(name, AnyInstance).GetValue(target);
	}

	// UnityScript's Array: a list that grows when set at its length.
	public class Array
	{
		readonly List<object> items = new List<object>();

		public int length => items.Count;

		public void Add(object value) => items.Add(value);

		public object this[int index]
		{
			get => items[index];
			set
			{
				while (items.Count <= index)
				{
					items.Add(null);
				}
				items[index] = value;
			}
		}

		public System.Array ToBuiltin(Type type)
		{
			System.Array builtin = System.Array.CreateInstance(type, items.Count);
			for (int i = 0; i < items.Count; i++)
			{
				builtin.SetValue(items[i], i);
			}
			return builtin;
		}
	}

	public static class UnityBuiltins
	{
		public static float parseFloat(string value) => float.Parse(value, CultureInfo.InvariantCulture);

		public static int parseInt(string value) => int.Parse(value, CultureInfo.InvariantCulture);
	}

	public static class Extensions
	{
		public static int get_length(string value) => value.Length;
	}
}
