// A small working replacement, written for this project, for the Boo.Lang runtime members that the game's compiled UnityScript
// calls: the duck-typing attribute and the runtime services for properties, conversions and operators, done by reflection.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Boo.Lang
{
	[AttributeUsage(AttributeTargets.All)]
	public class DuckTypedAttribute : Attribute
	{
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		const BindingFlags Operators = BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy;

		public static void SetProperty(object target, string name, object value)
		{
			FieldInfo field = target.GetType().GetField(name, AnyInstance);
			if (field != null)
			{
				field.SetValue(target, Coerce(value, field.FieldType));
			}
			else
			{
				PropertyInfo property = target.GetType().GetProperty(name, AnyInstance);
				property.SetValue(target, Coerce(value, property.PropertyType));
			}
		}

		public static object Coerce(object value, Type toType) =>
			value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);

		// Where the type has its own conversion to bool (an engine object: false once destroyed), that answers.
		public static bool ToBool(object value)
		{
			MethodInfo toBool = value?.GetType().GetMethods(Operators).FirstOrDefault(m => m.Name == "op_Implicit" && m.ReturnType == typeof(bool));
			return value is bool b ? b : toBool != null ? (bool) toBool.Invoke(null, new[] { value }) : value != null;
		}

		// Where either side's type has its own ==, that answers (so that a destroyed engine object equals null).
		public static bool EqualityOperator(object lhs, object rhs)
		{
			foreach (object side in new[] { lhs, rhs })
			{
				MethodInfo equality = side?.GetType().GetMethods(Operators).FirstOrDefault(m => m.Name == "op_Equality" && m.GetParameters().All(p => p.ParameterType.IsAssignableFrom(side.GetType())));
				if (equality != null)
				{
					return (bool) equality.Invoke(null, new[] { lhs, rhs });
				}
			}
			return Equals(lhs, rhs);
		}

		public static string op_Addition(string lhs, string rhs) => lhs + rhs;

		public static string op_Addition(string lhs, object rhs) => lhs + Convert.ToString(rhs, CultureInfo.InvariantCulture);

		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs) => operatorName switch
		{
			"op_Addition" when lhs is string s => op_Addition(s, rhs),
			_ => throw new InvalidOperationException(operatorName + " is not applicable to " + lhs?.GetType() + " and " + rhs?.GetType())
		};

		public static float UnboxSingle(object value) => Convert.ToSingle(value, CultureInfo.InvariantCulture);

		public static object GetSlice(object target, string name, object[] args) =>
			target is Array array ? array.GetValue(Convert.ToInt32(args[0])) : target.GetType().GetProperty("Item").GetValue(target, args);
	}
}
