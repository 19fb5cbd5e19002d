/*
 * Tests the AppendDictionary and AddRange extension methods: merging dictionaries, failing on a
 * duplicate key, and adding to a List, another IList implementation and a read-only list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WPFSharedFiles.Extensions;
using Xunit;

namespace WPFSharedFiles.Tests
{
    public class ExtensionsTests
    {
        [Fact]
        public void AppendDictionaryAddsAllItems()
        {
            var dictionary = new Dictionary<string, int> { ["a"] = 1 };

            dictionary.AppendDictionary(new Dictionary<string, int> { ["b"] = 2, ["c"] = 3 });

            Assert.Equal(new Dictionary<string, int> { ["a"] = 1, ["b"] = 2, ["c"] = 3 }, dictionary);
        }

        [Fact]
        public void AppendDictionaryThrowsOnADuplicateKeyKeepingEarlierItems()
        {
            var dictionary = new Dictionary<string, int> { ["b"] = 1 };
            // A SortedDictionary fixes the order in which items are added: "a" goes in, then "b"
            // collides with the existing key, so "c" is never reached.
            var additional = new SortedDictionary<string, int> { ["a"] = 2, ["b"] = 3, ["c"] = 4 };

            Assert.Throws<ArgumentException>(() => dictionary.AppendDictionary(additional));
            // The items added before the duplicate stay in place, so the append is not
            // all-or-nothing.
            Assert.Equal(new Dictionary<string, int> { ["b"] = 1, ["a"] = 2 }, dictionary);
        }

        [Fact]
        public void AddRangeFillsListsAndOtherCollections()
        {
            IList<int> list = new List<int> { 1 };
            // Collection<int> is an IList<int> that is not a List<int>, so AddRange is also
            // checked on a second implementation.
            IList<int> collection = new Collection<int> { 1 };

            list.AddRange(new[] { 2, 3 });
            collection.AddRange(new[] { 2, 3 });

            Assert.Equal(new[] { 1, 2, 3 }, list);
            Assert.Equal(new[] { 1, 2, 3 }, collection);
        }

        [Fact]
        public void AddRangeToAReadOnlyListThrows()
        {
            IList<int> readOnly = new List<int> { 1 }.AsReadOnly();

            // The test expects the read-only wrapper's NotSupportedException to reach the caller
            // rather than be caught.
            Assert.Throws<NotSupportedException>(() => readOnly.AddRange(new[] { 2 }));
        }
    }
}
