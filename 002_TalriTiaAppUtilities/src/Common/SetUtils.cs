/*
 * Builds sets of integer indices, and SplitSet breaks a set into runs of consecutive values.
 */
using System.Collections.Generic;

namespace TalriTiaAppUtilities.Common
{
    public static class SetUtils
    {
        /// <summary>
        /// The range includes startIndex but not pastTheEndIndex, so equal or reversed bounds give
        /// an empty set.
        /// </summary>
        public static SortedSet<int> CreatePointIndexRange(int startIndex, int pastTheEndIndex)
        {
            var result = new SortedSet<int>();
            for (int i = startIndex; i < pastTheEndIndex; i++)
            {
                result.Add(i);
            }
            return result;
        }

        public static List<SortedSet<int>> SplitSet(ISet<int> pointsSet)
        {
            var inputSet = new SortedSet<int>(pointsSet);

            var result = new List<SortedSet<int>>();
            int prev = int.MinValue;
            SortedSet<int> currentSet = null;
            foreach (int value in inputSet)
            {
                // A gap of more than one from the previous value opens a new group, so
                // {1,2,3,7,8,10} gives {1,2,3}, {7,8} and {10}.
                if (value > prev + 1)
                {
                    currentSet = new SortedSet<int>();
                    result.Add(currentSet);
                }
                currentSet.Add(value);
                prev = value;
            }

            return result;
        }
    }
}
