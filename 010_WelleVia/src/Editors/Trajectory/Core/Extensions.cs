/*
 * Adds RemoveMany and InsertMany as extension methods on any non-generic IList, each forwarding
 * its arguments unchanged to the static helpers of IndexStackAdapter.
 */
using System.Collections;
using System.Collections.Generic;

namespace WelleVia.Editors.Trajectory.Core
{
    public static class Extensions
    {
        public static void RemoveMany(this IList collection, ISet<int> indicesToRemove)
        {
            IndexStackAdapter.RemoveMany(collection, indicesToRemove);
        }

        public static void InsertMany(this IList collection, Dictionary<int, IList<object>> objectsToInsert)
        {
            IndexStackAdapter.InsertMany(collection, objectsToInsert);
        }
    }
}
