// Stand-in for Boo's runtime library (Boo.Lang), not the library itself: the extension attribute
// and the late-bound calls that the compiled scripts make, done by reflection.
using System;
using System.Collections;
using System.Reflection;

namespace Boo.Lang
{
	[AttributeUsage(AttributeTargets.Method)]
	public class ExtensionAttribute : Attribute
	{
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance;

		public static object GetProperty(object target, string name)
		{
			PropertyInfo property = target.GetType().GetProperty(name, Members);
			return property != null ? property.GetValue(target, null) : target.GetType().GetField(name, Members).GetValue(target);
		}

		public static void SetProperty(object target, string name, object value)
		{
			PropertyInfo property = target.GetType().GetProperty(name, Members);
			if (property != null)
			{
				property.SetValue(target, Coerce(value, property.PropertyType), null);
				return;
			}
			FieldInfo field = target.GetType().GetField(name, Members);
			field.SetValue(target, Coerce(value, field.FieldType));
		}

		/// <summary>
		/// Gives the value as the type, converting numbers between their kinds.
		/// </summary>
		public static object Coerce(object value, Type type)
		{
			return value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type);
		}

		public static int UnboxInt32(object value)
		{
			return Convert.ToInt32(value);
		}

		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}

		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (operatorName == "op_GreaterThan")
			{
				return Convert.ToDouble(lhs) > Convert.ToDouble(rhs);
			}
			throw new MissingMethodException(operatorName);
		}

		public static IEnumerable GetEnumerable(object enumerable)
		{
			return (IEnumerable)enumerable;
		}
	}
}
