/*
 * Extension methods that copy items into an existing dictionary or list, in the order the source
 * enumerates them.
 */
using System;
using System.Collections.Generic;
using NeverTranslateNS;

namespace WPFSharedFiles.Extensions
{
    public static class IDictionaryExtension
    {
        public static void AppendDictionary<TKey, TValue>(this IDictionary<TKey, TValue> thisDictionary, IDictionary<TKey, TValue> additionalItems)
        {
            foreach(var kvp in additionalItems)
            {
                // Add is used rather than the indexer, so a key that is already present throws,
                // and the entries copied before it stay added.
                thisDictionary.Add(kvp.Key, kvp.Value);
            }
        }
    }

    public static class IListExtension
    {
        public static void AddRange<T>(this IList<T> thisList, IEnumerable<T> items)
        {
            // Checked up front, so a read-only list fails before any item is enumerated.
            if (thisList.IsReadOnly)
            {
                throw new NotSupportedException("You cannot add items to a read-only collection.".NeverTranslate());
            }
            
            // A concrete List<T> uses its own AddRange, and any other writable IList gets one Add
            // per item.
            var list = thisList as List<T>;
            if (list != null)
            {
                list.AddRange(items);
            }
            else
            {
                foreach (var item in items)
                {
                    thisList.Add(item);
                }
            }
        }
    }

}
