/*
 * Builds dictionaries without the duplicate-key exception of LINQ's ToDictionary: each item
 * overwrites any earlier entry with the same key, so the last one wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DalbeNex.Mobile.App.Shared.DataAccess
{
	internal static class HelperMethods
	{
		internal static Dictionary<Key, Value> ToDictionaryIgnoreDuplicates<Key, Value>(this IEnumerable<Value> items, Func<Value, Key> getKey)
		{
			var dict = new Dictionary<Key, Value>();
			foreach (var item in items) {
				dict[getKey(item)] = item;
			}
			return dict;
		}

		/// <summary>
		/// Same last-wins rule for groupings, storing the array produced by getValue for each
		/// group's key.
		/// </summary>
		internal static Dictionary<Key, Value[]> ToDictionaryIgnoreDuplicates<Key, Value>(this IEnumerable<IGrouping<Key, Value>> items, Func<IGrouping<Key, Value>, Key> getKey, Func<IGrouping<Key, Value>, Value[]> getValue)
		{
			var dict = new Dictionary<Key, Value[]>();
			foreach (var item in items) {
				dict[getKey(item)] = getValue(item);
			}
			return dict;
		}
	}
}
