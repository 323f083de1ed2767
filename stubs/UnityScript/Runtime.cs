// Stand-in for the UnityScript and Boo runtime (UnityScript.Lang.dll, Boo.Lang.dll) that scripts converted
// from UnityScript still call: UnityScript's untyped Array and the two services of its for-in loop.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		public object this[int index] => items[index];

		public void Clear() => items.Clear();

		public static explicit operator Array(char[] letters)
		{
			var array = new Array();
			foreach (var letter in letters) array.items.Add(letter);
			return array;
		}
	}

	public static class UnityRuntimeServices
	{
		// writes a changed loop value back into the collection; a reference such as a Transform has nothing to write back
		public static void Update(IEnumerator enumerator, object value) { }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, System.Type toType) =>
			toType.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, toType);
	}
}
