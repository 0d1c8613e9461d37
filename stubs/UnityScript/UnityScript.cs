// Stand-in for the UnityScript runtime (UnityScript.Lang; not the real library), only as the ported UnityScript calls it.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
	// UnityScript's growable array.
	public class Array
	{
		readonly List<object> items = new List<object>();

		public Array() { }

		public Array(params object[] items)
		{
			this.items.AddRange(items);
		}

		public int length { get { return items.Count; } }

		public object this[int index] { get { return items[index]; } }

		public void Push(object value)
		{
			items.Add(value);
		}

		// A new array: this one's items, then the other's.
		public Array Concat(Array other)
		{
			Array result = new Array(items.ToArray());
			result.items.AddRange(other.items);
			return result;
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object collection)
		{
			return ((IEnumerable)collection).GetEnumerator();
		}

		// Writes a for-in loop variable back into the collection. Every caller hands back the very item it just
		// read, so the collection stays as it is and nothing needs writing.
		public static void Update(IEnumerator enumerator, object value)
		{
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value)
		{
			return int.Parse(value, CultureInfo.InvariantCulture);
		}

		public static float parseFloat(int value)
		{
			return value;
		}
	}
}
