/*
 * Removes or inserts many items in a non-generic IList at once, and tracks a sorted set of indices
 * to be removed one at a time. The static RemoveMany and InsertMany send a single change straight
 * to RemoveAt or Insert. Otherwise they copy the list to an array, clear it and re-add the items
 * in order. An instance turns ascending original indices into positions that stay valid after each
 * earlier removal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace WelleVia.Editors.Trajectory.Core
{
    public class IndexStackAdapter
    {
        public static void RemoveMany(IList collection, ISet<int> indicesToRemove)
        {
            if (collection == null)
                throw new ArgumentException("Collection must not be null");
            if (indicesToRemove == null)
                throw new ArgumentException("Indices to remove must not be null");

            // A lone index goes straight to RemoveAt, so an out-of-range index meets the list's
            // own range check; in the rebuild below such indices never match and are ignored.
            if (indicesToRemove.Count == 1)
                collection.RemoveAt(indicesToRemove.First());
            else
            {
                // Snapshot, then clear: every item whose original position is not in the set is
                // re-added in order, so [a,b,c,d] with {1,3} becomes [a,c]. An empty set re-adds
                // every item.
                int lengthToCopy = collection.Count;
                object[] objectsToCopy = new object[collection.Count];
                collection.CopyTo(objectsToCopy, 0);
                collection.Clear();
                for (int i = 0; i < lengthToCopy; i++)
                    if (!indicesToRemove.Contains(i))
                        collection.Add(objectsToCopy[i]);
            }
        }

        public static void InsertMany(IList collection, Dictionary<int, IList<object>> objectsToInsert)
        {
            if (collection == null)
                throw new ArgumentException("Collection must not be null");
            if (objectsToInsert == null)
                throw new ArgumentException("Objects to insert must not be null");

            // Only one key holding exactly one object uses Insert; one key with several objects
            // still takes the rebuild path.
            if (objectsToInsert.Count == 1)
            {
                var item = objectsToInsert.First();
                if (item.Value.Count == 1)
                {
                    collection.Insert(objectsToInsert.First().Key, objectsToInsert.First().Value.First());
                    return;
                }
            }

            var lengthToCopy = collection.Count;
            
            var objectsToCopy = new object[collection.Count];
            collection.CopyTo(objectsToCopy, 0);
            collection.Clear();

            // Keys are positions in the original list, handled in ascending order. For [a,b,c] and
            // {1:[x], 3:[y]}: copy a, add x, copy b and c, add y, giving [a,x,b,c,y].
            var currentIdx = 0;
            foreach (var item in objectsToInsert.OrderBy(x => x.Key))
            {
                var copyIdx = currentIdx;
                for (; copyIdx < item.Key; copyIdx++)
                    collection.Add(objectsToCopy[copyIdx]);

                for (var i = 0; i < item.Value.Count; i++)
                    collection.Add(item.Value[i]);

                currentIdx = copyIdx;
            }

            // Original items after the highest key are appended last.
            for (var i = currentIdx; i < lengthToCopy; i++)
                collection.Add(objectsToCopy[i]);
        }

        private SortedSet<int> indexes;
        private int lowestIndex;
        private int offset;

        public IndexStackAdapter(IEnumerable<int> indexesList)
        {
            indexes = new SortedSet<int>(indexesList);
            // Lowest keeps this minimum and pops never change it; LINQ Min needs at least one
            // index here.
            lowestIndex = indexes.Min();
        }

        public int Count
        {
            get { return indexes.Count; }
        }

        public int Lowest
        {
            get { return lowestIndex; }
        }

        /// <summary>
        /// Takes indices smallest first and subtracts how many were already popped, because each
        /// earlier removal shifts later items left: {2,5,7} yields 2, then 4, then 5.
        /// </summary>
        public int PopIndexToRemove()
        {
            var index = indexes.First();
            indexes.Remove(index);
            var result = index - offset;
            offset++;
            return result;
        }
    }
}
