/*
 * Wraps a list and raises ModelChanged, with itself as sender, after every change made through its
 * own methods. GetData returns the live list, so edits made on that list directly raise no event.
 * SetData adopts the caller's list without copying it, and later outside edits to that list also
 * go unreported.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalriTiaAppUtilities.Model
{
    public class ListModel<ItemType> : IModel<ListModel<ItemType>>
    {
        private List<ItemType> list;
        
        public event ModelEvent<ListModel<ItemType>> ModelChanged;

        public ListModel()
        {
            list = new List<ItemType>();
        }

        public List<ItemType> GetData()
        {
            return list;
        }

        public void SetData(List<ItemType> list)
        {
            this.list = list;
            NotifyModelChanged();
        }

        public void Add(ItemType item)
        {
            list.Add(item);
            NotifyModelChanged();
        }

        /// <summary>
        /// Removes the items at the given indexes in one batch with a single notification. The
        /// indexes are sorted and removed from highest to lowest, so earlier removals never shift
        /// positions still waiting to be removed; for example, [3,1] removes index 3 and then index
        /// 1. The caller's index list ends up sorted and empty.
        /// </summary>
        public void Remove(List<int> indexes)
        {
            indexes.Sort();
            while(indexes.Count > 0)
            {
                int pos = indexes.Count - 1;
                list.RemoveAt(indexes[pos]);
                indexes.RemoveAt(pos);
            }
            NotifyModelChanged();
        }

        public void Replace(int index, ItemType item)
        {
            list[index] = item;
            NotifyModelChanged();
        }

        public ItemType At(int id)
        {
            return list[id];
        }

        public int Count()
        {
            return list.Count();
        }

        private void NotifyModelChanged()
        {
            if (ModelChanged != null)
                ModelChanged(this, EventArgs.Empty);
        }
    }
}
