// Stand-in for the UnityScript and Boo runtime (UnityScript.Lang.dll, Boo.Lang.dll) that scripts converted
// from UnityScript still use: UnityScript's untyped Array, and Boo.Lang in their usings.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		/// <summary>
		/// This indexer is get-only; UnityScript's Array also sets items.
		/// </summary>
		public object this[int index] => items[index];

		public void Clear() => items.Clear();

		public static explicit operator Array(char[] letters)
		{
			var array = new Array();
			foreach (var letter in letters) array.items.Add(letter);
			return array;
		}
	}
}

namespace Boo.Lang
{
}
