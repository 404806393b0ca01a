/*
 * Adds a DistinctBy extension that yields only the first element for each key that keySelector
 * produces and keeps the source order.
 */
using System;
using System.Collections.Generic;

namespace DalbeNex.Mobile.App.Shared.Helper
{
    public static class IEnumerableHelper
    {
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
		{
		    return DistinctBy(source, keySelector, null);
		}

		public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer)
		{
		    if (source == null) {
		        throw new ArgumentNullException("source");
		    }
		    if (keySelector == null) {
		        throw new ArgumentNullException("keySelector");
		    }
		    // The argument checks run as soon as DistinctBy is called, but the local iterator runs
		    // only when the result is enumerated, so each enumeration starts with a new HashSet. A
		    // null comparer gives the key type's default equality.
		    return _(); IEnumerable<TSource> _() {
		        HashSet<TKey> knownKeys = new HashSet<TKey>(comparer);
		        foreach (TSource element in source) {
		            if (knownKeys.Add(keySelector(element)))
		            {
		                yield return element;
		            }
		        }
		    } 
		}
    }
}
