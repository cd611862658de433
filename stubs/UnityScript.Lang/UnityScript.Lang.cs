// Stand-in for UnityScript's runtime library (UnityScript.Lang), not the library itself: its
// growing Array and the late-bound calls that the compiled scripts make.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();

		public int length
		{
			get { return items.Count; }
			set
			{
				while (items.Count < value) items.Add(null);
				items.RemoveRange(value, items.Count - value);
			}
		}

		/// <summary>
		/// Setting past the end grows the array to hold the index.
		/// </summary>
		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				if (index >= length) length = index + 1;
				items[index] = value;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return new Enumerator { array = this };
		}

		internal class Enumerator : IEnumerator
		{
			internal Array array;
			internal int index = -1;
			public object Current => array[index];
			public bool MoveNext() => ++index < array.length;
			public void Reset() => index = -1;
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object enumerable)
		{
			return ((IEnumerable)enumerable).GetEnumerator();
		}

		/// <summary>
		/// Writes the loop variable back into the Array element that the enumerator stands on.
		/// </summary>
		public static void Update(IEnumerator enumerator, object newValue)
		{
			if (enumerator is Array.Enumerator element) element.array[element.index] = newValue;
		}

		/// <summary>
		/// Calls the method by name on the target, or the static one when the target is a Type, and
		/// starts a returned IEnumerator as a coroutine of a MonoBehaviour target.
		/// </summary>
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			Type type = target as Type ?? target.GetType();
			BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | (target is Type ? BindingFlags.Static : BindingFlags.Instance);
			MethodInfo method = type.GetMethods(flags).First(m => m.Name == name && m.GetParameters().Length == args.Length);
			ParameterInfo[] parameters = method.GetParameters();
			object[] values = args.Select((arg, i) => RuntimeServices.Coerce(arg, parameters[i].ParameterType)).ToArray();
			object result = method.Invoke(target is Type ? null : target, values);
			if (result is IEnumerator routine && target is UnityEngine.MonoBehaviour behaviour)
			{
				return behaviour.StartCoroutine(routine);
			}
			return result;
		}
	}
}
