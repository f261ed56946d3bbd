/*
 * Stores the jammer list for the map and tells listeners when it is refilled or cleared. Setup
 * replaces the whole list from GisJammer inputs, copying position and radius into new Jammer
 * objects, then raises Filled and ModelChanged. Clear raises Cleared and ModelChanged only if it
 * removed something. Readers get the list through a read-only wrapper, through First and Last, or
 * through the bounds-checked FindPointByIndex.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using TortaNia.BaseTypes;
namespace WelleVia.Editors.Trajectory.GoogleMaps
{
    public class JammerModel
    {
        /// <summary>
        /// Event data naming one point and its index in the list.
        /// </summary>
        public class SingleEventInfo : EventArgs
        {
            public int Index;
            public Jammer Point;
            public SingleEventInfo(int indexOfPoint, Jammer eventPoint)
            {
                Index = indexOfPoint;
                Point = eventPoint;
            }
        }

        public class GroupEventInfo : EventArgs
        {
            /// <summary>
            /// The indexes are copied into a SortedSet, so they arrive without duplicates and in
            /// ascending order, whatever set the caller passed.
            /// </summary>
            public SortedSet<int> Indexes;
            public GroupEventInfo(ISet<int> pointsIndexes)
            {
                Indexes = new SortedSet<int>(pointsIndexes);
            }
        }

        public delegate void GroupEvent(JammerModel model, GroupEventInfo info);
        public delegate void ModelEvent(JammerModel model, EventArgs info);
        public delegate void SingleEvent(JammerModel model, SingleEventInfo info);

        /// <summary>
        /// Filled, Cleared and ModelChanged are plain delegate fields; each is invoked with
        /// EventArgs.Empty and only while notificationsEnabled is set.
        /// </summary>
        public ModelEvent Filled;
        public ModelEvent Cleared;

        public ReadOnlyCollection<Jammer> Points => points.AsReadOnly();

        public ModelEvent ModelChanged;

        public Jammer First => points.Count == 0 ? null : points[0];
        public Jammer Last => points.Count == 0 ? null : points[points.Count - 1];

        public int Count => points.Count;

        private List<Jammer> points = new List<Jammer>();
        private bool notificationsEnabled = true;

        public void Setup(IEnumerable<GisJammer> gmPoints)
        {
            // Clear runs first, so listeners see Cleared (if the list was non-empty) before
            // Filled; Filled is raised even when gmPoints is empty.
            Clear();
            foreach (var gmPoint in gmPoints)
            {
                var point = new Jammer();
                point.GeoCoord = new GisGeoPointConst(gmPoint);
                point.Radius = gmPoint.Radius;
                points.Add(point);
            }
            NotifyFilled();
            NotifyModelChanged();
        }

        public void Clear()
        {
            if (points.Count > 0)
            {
                points.Clear();
                NotifyCleared();
                NotifyModelChanged();
            }
        }

        private void NotifyFilled()
        {
            if (notificationsEnabled && (Filled != null))
                Filled(this, EventArgs.Empty);
        }

        private void NotifyCleared()
        {
            if (notificationsEnabled && (Cleared != null))
                Cleared(this, EventArgs.Empty);
        }

        private void NotifyModelChanged()
        {
            if (notificationsEnabled && (ModelChanged != null))
                ModelChanged(this, EventArgs.Empty);
        }

        public Jammer FindPointByIndex(int index)
        {
            // Any index outside 0..Count−1 yields null instead of throwing.
            if (index >= points.Count)
                return null;
            if (index < 0)
                return null;
            return points[index];
        }

        public class CastedList<T, E>
            where T : E
        {
            private IList<T> list;
            public CastedList(IList<T> lst)
            {
                list = lst;
            }

            private E this[int index] => list[index];
        }
    }
}
