using System;
using System.Collections.Generic;

namespace Hello
{
	/// <summary>
	/// List-style helpers for arrays.
	/// </summary>
	public static class ArrayExtensions
	{
		public static T Find<T>(this T[] pArray, Predicate<T> pMatch)
		{
			return Array.Find(pArray, pMatch);
		}

		public static T[] FindAll<T>(this T[] pArray, Predicate<T> pMatch)
		{
			return Array.FindAll(pArray, pMatch);
		}

		public static void ForEach<T>(this T[] pArray, Action<T> pAction)
		{
			Array.ForEach(pArray, pAction);
		}

		public static int IndexOf<T>(this T[] pArray, T pValue)
		{
			return Array.IndexOf(pArray, pValue);
		}

		/// <summary>
		/// A new array one longer, ending with pValue.
		/// </summary>
		public static T[] Append<T>(this T[] pArray, T pValue)
		{
			T[] result = new T[pArray.Length + 1];
			pArray.CopyTo(result, 0);
			result[pArray.Length] = pValue;
			return result;
		}

		/// <summary>
		/// An element picked with UnityEngine.Random; default for an empty list.
		/// </summary>
		public static T Random<T>(this IList<T> pList)
		{
			return pList.Count == 0 ? default(T) : pList[UnityEngine.Random.Range(0, pList.Count)];
		}
	}
}
