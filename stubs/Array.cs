// Stand-in for UnityScript's Array: a growable list of objects.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array : List<object>
	{
		public int length
		{
			get { return Count; }
		}

		public void Push(object value)
		{
			Add(value);
		}

		public static explicit operator Array(string[] values)
		{
			Array array = new Array();
			array.AddRange(values);
			return array;
		}
	}
}
