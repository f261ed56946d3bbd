/*
 * Keeps an ordered, time-contiguous list of command items for a trajectory and edits it mostly
 * through undoable insert and delete actions. Edits are turned into chunk descriptions
 * (ExtendedInfo for inserts, ReducedInfo for deletes) that SimpleAction wraps so each action can
 * build its own inverse. DoInsert and DoDelete then splice the list, resize neighbouring padding
 * items through AdjustItemBlocks, recompute start times and indices with UpdateItems, and raise
 * events. Compound edits such as Replace, Simplify, copy and move run as one complex undo action
 * bracketed by suspend and resume steps, so UpdateCompleted and SelectionChanged fire once with
 * the lowest affected index. Gaps in time are filled with keep-going padding items.
 */
using TalriTiaAppUtilities.Common;
using TalriTiaAppUtilities.UndoRedo;
using TalriTiaAppUtilities.Units;
using TortaNia.BaseTypes;
using WelleVia.Editors.Trajectory.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelleVia.Editors.Trajectory.Rsg
{
    public class RsgModel
    {
        /// <summary>
        /// Shared fallback labels for undo actions, used until SetUndoRedoManager supplies a
        /// dictionary and again whenever it is given null.
        /// </summary>
        private static readonly DefaultActionsDict defaultActionsDict = new DefaultActionsDict();
        /// <summary>
        /// When true, DoInsert selects exactly the inserted items and DoDelete clears the
        /// selection; SetItems skips this regardless of the flag.
        /// </summary>
        private bool autoSelection = true;
        /// <summary>
        /// Starts at 1 and is only reset to 0 by Clear; no other code here writes it.
        /// </summary>
        private double timeStep = 1;
        private List<RsgModelItemEx> items = new List<RsgModelItemEx>();
        private GisGeoPointConst startPosition = new GisGeoPointConst(0, 0, 0);
        /// <summary>
        /// Depth of nested suspensions; events are raised only while it is zero, and otherwise
        /// their lowest index is stored in the two pending fields below.
        /// </summary>
        private int notificationsSuspendedCounter;
        /// <summary>
        /// -1 means no update is pending; otherwise it holds the lowest index passed to
        /// NotifyUpdateCompleted while suspended. The field below does the same for selection.
        /// </summary>
        private int pendingMinIndexToUpdate = -1;
        private int pendingMinIndexToUpdateSelection = -1;
        /// <summary>
        /// Records and runs the undoable actions; SetUndoRedoManager attaches it to a manager.
        /// </summary>
        private UndoRedoClient undoRedoClient = new UndoRedoClient();
        private IActionsDict actionsDict = defaultActionsDict;

        public event RsgModel.ListActionDelegate UpdateCompleted;
        public event EventHandler StartPositionChanged;
        public event RsgModel.ListActionDelegate SelectionChanged;

        /// <summary>
        /// Attaches the model to an undo manager together with the labels used to name its actions;
        /// a null dictionary falls back to the default labels.
        /// </summary>
        public void SetUndoRedoManager(UndoRedoManager manager, IActionsDict actionsDict)
        {
            this.undoRedoClient.Server = manager;
            this.SetActionsDict(actionsDict);
        }

        public double TimeStep
        {
            get
            {
                return this.timeStep;
            }
        }

        /// <summary>
        /// Equals the EndTime of the last item because UpdateItems lays the items end to end
        /// starting from zero; an empty model has zero length.
        /// </summary>
        public TimeSpan TimeLength
        {
            get
            {
                if (this.items.Count != 0)
                    return this.items.Last<RsgModelItemEx>().EndTime;
                return TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Null when the model is empty; Last below follows the same rule.
        /// </summary>
        public RsgModelItem First
        {
            get
            {
                if (this.items.Count <= 0)
                    return (RsgModelItem)null;
                return this.GetItem(0);
            }
        }

        public RsgModelItem Last
        {
            get
            {
                if (this.items.Count <= 0)
                    return (RsgModelItem)null;
                return this.GetItem(this.Count - 1);
            }
        }

        public int Count
        {
            get
            {
                return this.items.Count;
            }
        }

        public GisGeoPointConst StartPosition
        {
            get
            {
                return this.startPosition;
            }
            set
            {
                // The event is raised on every assignment, even when the new point equals the old
                // one.
                this.startPosition = value;
                this.NotifyStartPositionChanged();
            }
        }

        public bool AutoSelection
        {
            get
            {
                return this.autoSelection;
            }
            set
            {
                this.autoSelection = value;
            }
        }

        /// <summary>
        /// Applies the value to every item, so passing false clears the whole selection with one
        /// notification.
        /// </summary>
        public void SelectAll(bool value = true)
        {
            SortedSet<int> sortedSet = SetUtils.CreatePointIndexRange(0, this.items.Count);
            this.Select(sortedSet, value);
        }

        public void Select(int index, bool value = true)
        {
            this.Select(new SortedSet<int>() { index }, value);
        }

        /// <summary>
        /// Out-of-range indices are skipped, yet the notification still uses indices.Min, which
        /// then yields a null item in EventInfo. An empty set returns without any event.
        /// </summary>
        public void Select(SortedSet<int> indices, bool value = true)
        {
            if (indices.Count == 0)
                return;
            foreach (int index in indices)
            {
                if (this.CheckIndex(index))
                    this.items[index].IsSelected = value;
            }
            this.NotifySelectionChanged(indices.Min);
        }

        /// <summary>
        /// Makes the selection exactly the given indices and collects those whose state flips;
        /// indices outside 0..Count-1 are never visited and so are ignored. The event gets the
        /// lowest flipped index, and when nothing flips, Min of the empty SortedSet&lt;int&gt; is
        /// 0.
        /// </summary>
        public void SelectOnly(SortedSet<int> indices)
        {
            SortedSet<int> changedSelected = new SortedSet<int>();
            for (int index = 0; index < this.items.Count; ++index)
            {
                RsgModelItemEx item = this.items[index];
                bool flag = indices.Contains(index);
                if (!item.IsSelected && flag != false)
                {
                    changedSelected.Add(index);
                    item.IsSelected = true;
                }
                else if (item.IsSelected && !flag)
                {
                    changedSelected.Add(index);
                    item.IsSelected = false;
                }
            }
            this.NotifySelectionChanged(changedSelected.Min);
        }

        /// <summary>
        /// Returns indices in ascending order; an empty set means nothing is selected.
        /// </summary>
        public SortedSet<int> GetSelected()
        {
            SortedSet<int> sortedSet = new SortedSet<int>();
            for (int index = 0; index < this.items.Count; ++index)
            {
                if (this.items[index].IsSelected)
                    sortedSet.Add(index);
            }
            return sortedSet;
        }

        public bool IsAnySelected()
        {
            for (int index = 0; index < this.items.Count; ++index)
            {
                if (this.items[index].IsSelected)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Drops items and undo history, then reports index 0, which maps to a null item because
        /// the list is now empty.
        /// </summary>
        public void Clear()
        {
            this.items.Clear();
            this.timeStep = 0.0;
            this.undoRedoClient.ClearUndoRedo();
            this.NotifyUpdateCompleted(0);
        }

        public static RsgModelItem CreateModelItem(IRsgCommand cmd)
        {
            if (cmd == null)
                return (RsgModelItem)null;
            return (RsgModelItem)new RsgModelItemEx(cmd, 0);
        }

        /// <summary>
        /// Replaces the whole list from timed items after clearing undo history; the load itself is
        /// not recorded as an undoable action. Items are walked with a running end time, and a
        /// trailing keep-going item pads up to duration when given. An empty list leaves the model
        /// empty and returns true.
        /// </summary>
        public bool SetItems(IList<RsgModelItem> rawList, TimeSpan? duration)
        {
            this.undoRedoClient.ClearUndoRedo();
            this.items.Clear();
            if (rawList.Count == 0)
                return true;
            List<RsgModelItem> rsgModelItemList = new List<RsgModelItem>();
            TimeSpan zero = TimeSpan.Zero;
            foreach (RsgModelItem rawItem in (IEnumerable<RsgModelItem>)rawList)
            {
                // An item starting before the running end overlaps its predecessor and is dropped;
                // a gap before it is filled with a keep-going item. Example: items spanning 2s to
                // 5s and 5s to 8s with duration 10s give keep-going 2s, both items, then
                // keep-going 2s.
                if (!(rawItem.StartTime < zero))
                {
                    if (rawItem.StartTime > zero)
                        rsgModelItemList.Add(RsgModel.CreateKeepGoingItem(rawItem.StartTime - zero));
                    // Each item must be an RsgModelItemEx, otherwise ArgumentException; it is
                    // stored as given rather than copied.
                    rsgModelItemList.Add((RsgModelItem)RsgModel.UpcastArgument(rawItem));
                    zero = rawItem.EndTime;
                }
            }
            if (duration.HasValue && zero < duration.Value)
                rsgModelItemList.Add(RsgModel.CreateKeepGoingItem(duration.Value - zero));
            // One chunk at index 0 is applied directly with noAutoSelection, so loading leaves
            // selection untouched.
            return this.DoInsert(new RsgModel.ExtendedInfo()
            {
                Chunks = {
          new RsgModel.ExtendedChunk()
          {
            Index = 0,
            Items = (IList<RsgModelItem>) rsgModelItemList
          }
        }
            }, true);
        }

        /// <summary>
        /// Places the item by its own StartTime through GetBestInsertIndex.
        /// </summary>
        public bool InsertCommand(RsgModelItem item)
        {
            return this.InsertCommand(this.GetBestInsertIndex(item.StartTime), item);
        }

        /// <summary>
        /// index may equal Count to append. The item is passed through GetCopyOfItems, so it must
        /// be an RsgModelItemEx and a new object is inserted; CreateInsertInfo may add padding or
        /// split the preceding item depending on the item's StartTime.
        /// </summary>
        public bool InsertCommand(int index, RsgModelItem item)
        {
            if (index < 0 || index > this.items.Count)
                return false;
            List<RsgModelItem> rsgModelItemList = new List<RsgModelItem>();
            rsgModelItemList.Add(item);
            RsgModel.ExtendedInfo insertInfo = this.CreateInsertInfo(index, RsgModel.GetCopyOfItems((IList<RsgModelItem>)rsgModelItemList));
            return this.DoInsertAction(insertInfo);
        }

        /// <summary>
        /// The keep-going item gets the given length and is positioned by time like any other
        /// command.
        /// </summary>
        public bool InsertKeepGoing(TimeSpan time, TimeSpan timeLength)
        {
            return this.InsertCommand(this.GetBestInsertIndex(time), RsgModel.CreateKeepGoingItem(timeLength));
        }

        public bool Delete(int index)
        {
            return this.Delete(new SortedSet<int>() { index });
        }

        /// <summary>
        /// Each set from SplitSet becomes one chunk starting at its Min with its Count as size,
        /// plus the length of the padding just before it so the delete can be undone with that
        /// neighbour restored. An empty set is success with no action.
        /// </summary>
        public bool Delete(SortedSet<int> indices)
        {
            if (indices.Count == 0)
                return true;
            RsgModel.ReducedInfo deleteInfo = new RsgModel.ReducedInfo();
            List<SortedSet<int>> sortedSetList = SetUtils.SplitSet((ISet<int>)indices);
            foreach (SortedSet<int> sortedSet in sortedSetList)
                deleteInfo.Chunks.Add(new RsgModel.ReducedChunk()
                {
                    StartIndex = sortedSet.Min,
                    Size = sortedSet.Count,
                    PreReminder = this.GetPreReminder(sortedSet.Min)
                });
            return this.DoDeleteAction(deleteInfo);
        }

        public void Replace(int oldItemIndex, RsgModelItem newItem)
        {
            if (!this.CheckIndex(oldItemIndex))
                return;
            RsgModelItemEx oldItem = this.items[oldItemIndex];
            // The suspend and resume steps inside the complex action make the delete and the
            // insert produce a single UpdateCompleted and a single SelectionChanged.
            this.undoRedoClient.BeginComplexAction(this.actionsDict.ReplaceItem);
            this.undoRedoClient.DoAction(this.CreateSuspendNotificationAction(), "");
            this.Delete(oldItemIndex);
            // oldItem is no longer in the list, so UpdateItems no longer renumbers it and its
            // Index still holds its former position; a new item with the same start time goes back
            // there, otherwise it is placed by time.
            if (oldItem.StartTime == newItem.StartTime)
                this.InsertCommand(oldItem.Index, newItem);
            else
                this.InsertCommand(newItem);
            this.undoRedoClient.DoAction(this.CreateResumeNotificationAction(), "");
            this.undoRedoClient.EndComplexAction();
        }

        /// <summary>
        /// The position is chosen from the first item's StartTime only; all items then go in as one
        /// chunk.
        /// </summary>
        public void InsertMany(IList<RsgModelItem> itemsToInsert)
        {
            if (itemsToInsert.Count <= 0)
                return;
            this.InsertMany(itemsToInsert, this.GetBestInsertIndex(itemsToInsert[0].StartTime));
        }

        public void InsertMany(IList<RsgModelItem> itemsToInsert, int insertionIndex)
        {
            if (itemsToInsert.Count <= 0)
                return;
            RsgModel.ExtendedInfo insertInfo = this.CreateInsertInfo(insertionIndex, RsgModel.GetCopyOfItems(itemsToInsert));
            this.DoInsertAction(insertInfo);
        }

        /// <summary>
        /// The first new item takes the old item's place through Replace and the rest are
        /// positioned by their own start times. Always returns true, even when oldItemIndex is out
        /// of range and only the later items are inserted.
        /// </summary>
        public bool Replace(int oldItemIndex, IEnumerable<RsgModelItem> newRsgItems)
        {
            this.undoRedoClient.BeginComplexAction(this.actionsDict.InsertItem);
            this.undoRedoClient.DoAction(this.CreateSuspendNotificationAction(), "");
            int num = 0;
            foreach (RsgModelItem newItem in newRsgItems)
            {
                if (num == 0)
                    this.Replace(oldItemIndex, newItem);
                else
                    this.InsertCommand(newItem);
                ++num;
            }
            this.undoRedoClient.DoAction(this.CreateResumeNotificationAction(), "");
            this.undoRedoClient.EndComplexAction();
            return true;
        }

        public void CopySelectedCommands(int insertIndex)
        {
            this.DoCopyOrMoveSelectedCommands(insertIndex, false);
        }

        public void MoveSelectedCommands(int insertIndex)
        {
            this.DoCopyOrMoveSelectedCommands(insertIndex, true);
        }

        /// <summary>
        /// Упрощение списка команд.
        /// 1. Идущие подряд padding-элементы объединяются в один.
        /// 2. Удаляются padding-элементы с нулевой длиной.
        /// 3. Из команд одного типа (или одной группы) в одной опорной точке остаётся только последняя.
        /// </summary>
        public void Simplify()
        {
            this.undoRedoClient.BeginComplexAction(this.actionsDict.Simplify);
            this.undoRedoClient.DoAction(this.CreateSuspendNotificationAction(), "");
            RsgModel.ReducedInfo reducedInfo = new RsgModel.ReducedInfo();
            // Phase one: for each run of adjacent padding items the first is kept and the rest
            // deleted, while the chunk's PreReminder carries the run's total length to the kept
            // item. Example: paddings of 2s, 3s and 4s at indices 5 to 7 give a chunk at 6 with
            // Size 2 and PreReminder 9s, so the item at 5 becomes 9s long.
            for (int index = 0; index < this.items.Count; ++index)
            {
                int num1 = index + 1;
                RsgModelItem item1 = this.GetItem(index);
                RsgModelItem item = this.GetItem(num1);
                if (item1 != null && item != null && (item1.IsPadding && item.IsPadding))
                {
                    int startIndex = num1;
                    RsgModelItem rsgModelItem = item;
                    RsgModel.ReducedChunk reducedChunk = new RsgModel.ReducedChunk();
                    RsgModel.ReducedChunk chunk = reducedChunk;
                    chunk.PreReminder = new TimeSpan?(item1.TimeLength);
                    reducedChunk.StartIndex = startIndex;
                    reducedChunk.Size = 0;
                    while (rsgModelItem != null && rsgModelItem.IsPadding)
                    {
                        ++chunk.Size;
                        chunk.PreReminder = chunk.PreReminder.HasValue ? new TimeSpan?(chunk.PreReminder.GetValueOrDefault() + rsgModelItem.TimeLength) : new TimeSpan?();
                        rsgModelItem = this.GetItem(++startIndex);
                    }
                    reducedInfo.Chunks.Add(chunk);
                    // Skips the members of the run just absorbed so none of them starts a new run.
                    index += chunk.Size;
                }
            }
            // Merged before the later phases so their indices refer to the merged list.
            this.DoDeleteAction(reducedInfo);
            SortedSet<int> sortedSet1 = new SortedSet<int>();
            for (int index = 0; index < this.items.Count; ++index)
            {
                RsgModelItem item = this.GetItem(index);
                if (item.IsPadding && item.TimeLength == TimeSpan.Zero)
                    sortedSet1.Add(index);
            }
            // Zero-length paddings are collected first and deleted in one call, so indices stay
            // valid during the scan.
            this.Delete(sortedSet1);
            SortedSet<int> sortedSet2 = new SortedSet<int>();
            // Phase three walks reference points; each item's model index is the point's Index
            // plus its offset in RsgItems. Ungrouped items are keyed by command type and grouped
            // ones by group, and every entry but the last in each list is marked for deletion.
            RsgModelWalker rsgModelWalker = new RsgModelWalker(this);
            rsgModelWalker.RenderingTimeStep = TimeSpan.MaxValue;
            foreach (RsgModelWalker.ReferencePoint referencePoint in rsgModelWalker.Walk(0))
            {
                int index1 = referencePoint.Index;
                Dictionary<RsgCommandsFactory.CommandTableEntry, List<int>> dictionary1 = new Dictionary<RsgCommandsFactory.CommandTableEntry, List<int>>();
                Dictionary<RsgCommandsFactory.CommandGroup, List<int>> dictionary2 = new Dictionary<RsgCommandsFactory.CommandGroup, List<int>>();
                for (int index2 = 0; referencePoint.RsgItems != null && index2 < referencePoint.RsgItems.Count; ++index2)
                {
                    RsgModelItem rsgItem = referencePoint.RsgItems[index2];
                    int key = index1 + index2;
                    RsgCommandsFactory.CommandTableEntry commandType = rsgItem.CommandType;
                    RsgCommandsFactory.CommandGroup group = commandType.Group;
                    if (group == RsgCommandsFactory.CommandGroup.None)
                    {
                        if (!dictionary1.ContainsKey(commandType))
                            dictionary1.Add(commandType, new List<int>());
                        dictionary1[commandType].Add(key);
                    }
                    else
                    {
                        if (!dictionary2.ContainsKey(group))
                            dictionary2.Add(group, new List<int>());
                        dictionary2[group].Add(key);
                    }
                }
                List<List<int>> lists = new List<List<int>>();
                lists.AddRange((IEnumerable<List<int>>)dictionary1.Values);
                lists.AddRange((IEnumerable<List<int>>)dictionary2.Values);
                foreach (List<int> intList in lists)
                {
                    for (int index2 = 0; index2 < intList.Count - 1; ++index2)
                        sortedSet2.Add(intList[index2]);
                }
            }
            // All marked indices are deleted together, so earlier removals do not shift the later
            // ones.
            this.Delete(sortedSet2);
            this.undoRedoClient.DoAction(this.CreateResumeNotificationAction(), "");
            this.undoRedoClient.EndComplexAction();
        }

        /// <summary>
        /// Items that are not RsgModelItemEx get a new empty list.
        /// </summary>
        public static IList<ValueWithUnits> GetCommandArgumentsList(RsgModelItem item)
        {
            RsgModelItemEx rsgModelItemEx = item as RsgModelItemEx;
            if (rsgModelItemEx != null)
                return rsgModelItemEx.Command.ArgumentsValue.GetInternalList();
            return (IList<ValueWithUnits>)new List<ValueWithUnits>();
        }

        public RsgModelItem GetItem(int index)
        {
            if (!this.CheckIndex(index))
                return (RsgModelItem)null;
            return (RsgModelItem)this.items[index];
        }

        /// <summary>
        /// Поиск по указанному условию начиная с определённой позиции.
        /// </summary>
        public int SearchItem(Func<RsgModelItem, bool> predicate, int startIndex = 0)
        {
            // Returns -1 when no item from startIndex onward matches, including when startIndex is
            // at or beyond Count.
            for (int index = startIndex; index < this.items.Count; ++index)
            {
                if ((bool)predicate(this.items[index]))
                    return index;
            }
            return -1;
        }

        /// <summary>
        /// Returns the command object held by the item, or null for items of another type.
        /// </summary>
        public static IRsgCommand GetDirectCommandRef(RsgModelItem item)
        {
            RsgModelItemEx rsgModelItemEx = item as RsgModelItemEx;
            if (rsgModelItemEx != null)
                return rsgModelItemEx.Command;
            return (IRsgCommand)null;
        }

        /// <summary>
        /// An empty insert is success without an undo record; otherwise the action is run and
        /// recorded under the InsertItem label and its result is returned.
        /// </summary>
        private bool DoInsertAction(RsgModel.ExtendedInfo insertInfo)
        {
            if (insertInfo.Chunks.Count == 0)
                return true;
            return this.undoRedoClient.DoAction(this.CreateInsertAction(insertInfo), this.actionsDict.InsertItem);
        }

        /// <summary>
        /// Mirror of DoInsertAction for deletes, recorded under the DeleteItem label.
        /// </summary>
        private bool DoDeleteAction(RsgModel.ReducedInfo deleteInfo)
        {
            if (deleteInfo.Chunks.Count == 0)
                return true;
            return this.undoRedoClient.DoAction(this.CreateDeleteAction(deleteInfo), this.actionsDict.DeleteItem);
        }

        /// <summary>
        /// Same chunking as Delete(SortedSet) but only builds the description, which move then
        /// executes.
        /// </summary>
        private RsgModel.ReducedInfo CreateDeleteInfo(SortedSet<int> pointsToDelete)
        {
            RsgModel.ReducedInfo deleteInfo = new RsgModel.ReducedInfo();
            List<SortedSet<int>> sortedSetList = SetUtils.SplitSet((ISet<int>)pointsToDelete);
            foreach (SortedSet<int> sortedSet in sortedSetList)
                deleteInfo.Chunks.Add(new RsgModel.ReducedChunk()
                {
                    StartIndex = sortedSet.Min,
                    Size = sortedSet.Count,
                    PreReminder = this.GetPreReminder(sortedSet.Min)
                });
            return deleteInfo;
        }

        /// <summary>
        /// Builds one chunk at insertPosition shaped by GetInsertionMode for the first item's
        /// StartTime. Split cuts the preceding item: PreReminder sets its left length and an extra
        /// item of the right length follows the inserted items. Padding puts an item of the gap
        /// length first; Default inserts the items alone. Example: a preceding item spanning 10s to
        /// 20s and a first new item at 14s give PreReminder 4s and a 6s item after the insert.
        /// </summary>
        private RsgModel.ExtendedInfo CreateInsertInfo(int insertPosition, IList<RsgModelItem> itemsToInsert)
        {
            RsgModel.ExtendedInfo insertInfo = new RsgModel.ExtendedInfo();
            if (itemsToInsert.Count <= 0)
                return insertInfo;
            RsgModel.ExtendedChunk chunk = new RsgModel.ExtendedChunk();
            chunk.Index = insertPosition;
            TimeSpan time1;
            TimeSpan time2;
            RsgModel.InsertionMode insertionMode = this.GetInsertionMode(insertPosition, itemsToInsert[0].StartTime, out time1, out time2);
            switch (insertionMode)
            {
                case RsgModel.InsertionMode.Split:
                    chunk.PreReminder = new TimeSpan?(time1);
                    break;
                case RsgModel.InsertionMode.Padding:
                    chunk.Items.Add((RsgModelItem)new RsgModelItemEx(TimeSpan.Zero, time1, 0, false));
                    break;
            }
            foreach (RsgModelItem itemsTo in (IEnumerable<RsgModelItem>)itemsToInsert)
                chunk.Items.Add(itemsTo);
            if (insertionMode == InsertionMode.Split)
                chunk.Items.Add((RsgModelItem)new RsgModelItemEx(TimeSpan.Zero, time2, 0, false));
            insertInfo.Chunks.Add(chunk);
            return insertInfo;
        }

        /// <summary>
        /// The do step runs DoInsert; the inverse is made on demand, turning the chunks into a
        /// delete of the inserted positions with the padding lengths present when it is built.
        /// </summary>
        private IRevertibleAction CreateInsertAction(RsgModel.ExtendedInfo insertInfo)
        {
            return (IRevertibleAction)new SimpleAction((Func<bool>)(() => this.DoInsert(insertInfo, false)), (Func<IRevertibleAction>)(() => this.CreateDeleteAction(this.InsertInfoToDeleteInfo(insertInfo))));
        }

        /// <summary>
        /// The inverse insert copies the items that the delete removes via CreateItemsDump, so it
        /// has to be built while they are still in the list.
        /// </summary>
        private IRevertibleAction CreateDeleteAction(RsgModel.ReducedInfo deleteInfo)
        {
            return (IRevertibleAction)new SimpleAction((Func<bool>)(() => this.DoDelete(deleteInfo)), (Func<IRevertibleAction>)(() => this.CreateInsertAction(this.DeleteInfoToInsertInfo(deleteInfo))));
        }

        /// <summary>
        /// Suspend and resume are each other's inverse, so a reverted group is still bracketed by a
        /// suspend and a matching resume when its steps are undone in reverse.
        /// </summary>
        private IRevertibleAction CreateSuspendNotificationAction()
        {
            return (IRevertibleAction)new SimpleAction((Func<bool>)(() =>
            {
                this.SuspendNotifications();
                return true;
            }), (Func<IRevertibleAction>)(() => this.CreateResumeNotificationAction()));
        }

        private IRevertibleAction CreateResumeNotificationAction()
        {
            return (IRevertibleAction)new SimpleAction((Func<bool>)(() =>
            {
                this.ResumeNotifications();
                return true;
            }), (Func<IRevertibleAction>)(() => this.CreateSuspendNotificationAction()));
        }

        /// <summary>
        /// For each chunk ChunksUtils supplies an original position, a resulting position and a
        /// size; the delete starts at the resulting position and records the padding length found
        /// before the original one.
        /// </summary>
        private RsgModel.ReducedInfo InsertInfoToDeleteInfo(RsgModel.ExtendedInfo insertInfo)
        {
            RsgModel.ReducedInfo deleteInfo = new RsgModel.ReducedInfo();
            ChunksUtils.InsertInfoToDeleteInfo((IList<RsgModel.ExtendedChunk>)insertInfo.Chunks, new Action<int, int, int>((insertPos, futureInsertedPos, size) => deleteInfo.Chunks.Add(new RsgModel.ReducedChunk()
            {
                StartIndex = futureInsertedPos,
                Size = size,
                PreReminder = this.GetPreReminder(insertPos)
            })));
            return deleteInfo;
        }

        /// <summary>
        /// Rebuilds removed items as insert chunks; PostReminder is left null and PreReminder comes
        /// from the padding before the delete position.
        /// </summary>
        private RsgModel.ExtendedInfo DeleteInfoToInsertInfo(RsgModel.ReducedInfo deleteInfo)
        {
            RsgModel.ExtendedInfo insertInfo = new RsgModel.ExtendedInfo();
            ChunksUtils.DeleteInfoToInsertInfo((IList<RsgModel.ReducedChunk>)deleteInfo.Chunks, new Action<int, int, int>((deletePos, futureInsertPos, size) => insertInfo.Chunks.Add(new RsgModel.ExtendedChunk()
            {
                Index = futureInsertPos,
                Items = this.CreateItemsDump(deletePos, size),
                PreReminder = this.GetPreReminder(deletePos),
                PostReminder = new TimeSpan?()
            })));
            return insertInfo;
        }

        /// <summary>
        /// Builds new RsgModelItemEx objects from the items in startIndex up to startIndex + size;
        /// a range past Count would throw from the list indexer.
        /// </summary>
        private IList<RsgModelItem> CreateItemsDump(int startIndex, int size)
        {
            List<RsgModelItem> rsgModelItemList = new List<RsgModelItem>(size);
            for (int index = startIndex; index < startIndex + size; ++index)
                rsgModelItemList.Add((RsgModelItem)new RsgModelItemEx(this.items[index]));
            return (IList<RsgModelItem>)rsgModelItemList;
        }

        /// <summary>
        /// Возвращает длину (TimeLength) padding-элемента, стоящего непосредственно перед указанной позицией.
        /// Если перед позицией нет элементов либо там стоит не padding-элемент, возвращает null.
        /// </summary>
        private TimeSpan? GetPreReminder(int position)
        {
            if (position == 0)
                return new TimeSpan?();
            RsgModelItemEx rsgModelItemEx = this.items[position - 1];
            if (!rsgModelItemEx.IsPadding)
                return new TimeSpan?();
            return new TimeSpan?(rsgModelItemEx.TimeLength);
        }

        /// <summary>
        /// Splices all chunks in, then lets AdjustItemBlocks resize the padding items named by the
        /// chunks' reminders. Start times and indices are recomputed from the lower of the first
        /// inserted index and the first resized padding, because both shift everything after them;
        /// when that index equals Count there is nothing to refresh and no update event is raised.
        /// </summary>
        private bool DoInsert(RsgModel.ExtendedInfo insertInfo, bool noAutoSelection = false)
        {
            Dictionary<int, IList<object>> multipleInsertion = ChunksUtils.CreateMultipleInsertion<RsgModel.ExtendedChunk>(insertInfo.Chunks, (Func<object, object>)(data => data));
            this.items.InsertMany(multipleInsertion);
            SortedSet<int> sortedSet1 = ChunksUtils.GetInsertedPointsIndexSet<RsgModel.ExtendedChunk>(insertInfo.Chunks);
            PointsBlockStack pointsBlockStack = PointsBlockStack.BuildPointBlocks((IEnumerable<IExtendedInfoChunk>)insertInfo.Chunks, true, this.items.Count);
            int minIndex1 = sortedSet1.Min;
            int adjustedItemBlocks = this.AdjustItemBlocks(pointsBlockStack);
            int startIndex = Math.Min(minIndex1, adjustedItemBlocks);
            if (startIndex < this.items.Count)
            {
                this.UpdateItems(startIndex);
                this.NotifyUpdateCompleted(startIndex);
            }
            if (this.autoSelection && !noAutoSelection)
            {
                // The selection becomes exactly the inserted items; the event reports the first
                // index whose state changed.
                int selectionChanged = this.SetItemsSelectedOnly(sortedSet1);
                this.NotifySelectionChanged(selectionChanged);
            }
            return true;
        }

        /// <summary>
        /// Removes all chunks at once, applies reminders to padding items, then recomputes from the
        /// lowest affected index. When only the tail was removed that index is Count, so
        /// UpdateItems returns at once while the event is still raised with a null item.
        /// </summary>
        private bool DoDelete(RsgModel.ReducedInfo deleteInfo)
        {
            SortedSet<int> multipleRemoval = ChunksUtils.CreateMultipleRemoval<RsgModel.ReducedChunk>(deleteInfo.Chunks);
            this.items.RemoveMany(multipleRemoval);
            PointsBlockStack pointsBlockStack = PointsBlockStack.BuildPointBlocks((IEnumerable<IReducedInfoChunk>)deleteInfo.Chunks, this.items.Count);
            int adjustedItemBlocks = this.AdjustItemBlocks(pointsBlockStack);
            int minIndex = multipleRemoval.Min;
            int startIndex = Math.Min(minIndex, adjustedItemBlocks);
            this.UpdateItems(startIndex);
            this.NotifyUpdateCompleted(startIndex);
            if (this.autoSelection)
            {
                // Deleting clears the whole selection when AutoSelection is on.
                int selectionChanged = this.SetItemsSelectedOnly(new SortedSet<int>());
                this.NotifySelectionChanged(selectionChanged);
            }
            return true;
        }

        /// <summary>
        /// For each block, the item at LastIndex must be padding whenever the block carries a
        /// Reminder, otherwise ArgumentException. A padding item whose length differs from the
        /// Reminder takes it as its TimeLength. Returns the LastIndex of the first block in
        /// enumeration order that resized an item, or Count when none did.
        /// </summary>
        private int AdjustItemBlocks(PointsBlockStack pointsBlockStack)
        {
            int num = this.items.Count;
            foreach (PointsBlock pointsBlock in pointsBlockStack)
            {
                RsgModelItemEx rsgModelItemEx = this.items[pointsBlock.LastIndex];
                if (rsgModelItemEx.IsPadding)
                {
                    if (pointsBlock.Reminder.HasValue)
                    {
                        TimeSpan timeLength = rsgModelItemEx.TimeLength;
                        TimeSpan? reminder1 = pointsBlock.Reminder;
                        TimeSpan valueOrDefault = reminder1.GetValueOrDefault();
                        if (!(timeLength == valueOrDefault & reminder1.HasValue))
                        {
                            RsgModelItemEx rsgModelItemEx1 = rsgModelItemEx;
                            TimeSpan? reminder2 = pointsBlock.Reminder;
                            TimeSpan timeSpan = reminder2.Value;
                            rsgModelItemEx1.TimeLength = timeSpan;
                            if (num == this.items.Count)
                                num = pointsBlock.LastIndex;
                        }
                    }
                }
                else if (pointsBlock.Reminder.HasValue)
                    throw new ArgumentException();
            }
            return num;
        }

        /// <summary>
        /// Makes the selection equal to the given set and returns the first index whose state
        /// flipped, or Count when nothing changed, which maps to a null item in the event.
        /// </summary>
        private int SetItemsSelectedOnly(SortedSet<int> itemsToChangeSelection)
        {
            int num = this.items.Count;
            for (int index = 0; index < this.items.Count; ++index)
            {
                bool flag = itemsToChangeSelection.Contains(index);
                RsgModelItemEx rsgModelItemEx = this.items[index];
                if (!rsgModelItemEx.IsSelected && flag != false)
                {
                    rsgModelItemEx.IsSelected = true;
                    if (num == this.items.Count)
                        num = index;
                }
                else if (rsgModelItemEx.IsSelected && !flag)
                {
                    rsgModelItemEx.IsSelected = false;
                    if (num == this.items.Count)
                        num = index;
                }
            }
            return num;
        }

        /// <summary>
        /// Copies are taken before anything is deleted, so a move keeps the items' data although
        /// the originals go first. For a move the insertion index is shifted by
        /// AdjustPositionAfterDeletion to account for removed items; the whole step is one complex
        /// undo action labelled Move or Copy.
        /// </summary>
        private void DoCopyOrMoveSelectedCommands(int insertionIndex, bool move)
        {
            SortedSet<int> sortedSet = this.GetSelected();
            if (sortedSet.Count == 0)
                return;
            IList<RsgModelItem> copyOfItems = this.GetCopyOfItems(sortedSet);
            this.undoRedoClient.BeginComplexAction(move ? this.actionsDict.Move : this.actionsDict.Copy);
            this.undoRedoClient.DoAction(this.CreateSuspendNotificationAction(), "");
            if (move)
            {
                this.DoDeleteAction(this.CreateDeleteInfo(sortedSet));
                insertionIndex = ChunksUtils.AdjustPositionAfterDeletion(sortedSet, insertionIndex);
            }
            this.DoInsertAction(this.CreateInsertInfo(insertionIndex, copyOfItems));
            this.undoRedoClient.DoAction(this.CreateResumeNotificationAction(), "");
            this.undoRedoClient.EndComplexAction();
        }

        private List<RsgModelItem> GetCopyOfItems(SortedSet<int> indices)
        {
            List<RsgModelItem> rsgModelItemList = new List<RsgModelItem>();
            foreach (int index in indices)
                rsgModelItemList.Add((RsgModelItem)new RsgModelItemEx(this.items[index]));
            return rsgModelItemList;
        }

        /// <summary>
        /// Accepts caller items; each must be an RsgModelItemEx, otherwise ArgumentException, and a
        /// new object is built from it.
        /// </summary>
        private static List<RsgModelItem> GetCopyOfItems(IList<RsgModelItem> itemsToCopy)
        {
            List<RsgModelItem> rsgModelItemList = new List<RsgModelItem>();
            foreach (RsgModelItem itemToCopy in (IEnumerable<RsgModelItem>)itemsToCopy)
                rsgModelItemList.Add((RsgModelItem)new RsgModelItemEx(RsgModel.UpcastArgument(itemToCopy)));
            return rsgModelItemList;
        }

        private void SuspendNotifications()
        {
            ++this.notificationsSuspendedCounter;
        }

        /// <summary>
        /// Throws when not suspended. When the outermost suspension ends, both pending indices are
        /// flushed and reset; a pending value of -1 means nothing was recorded, and both events
        /// still fire, with a null item.
        /// </summary>
        private void ResumeNotifications()
        {
            if (this.notificationsSuspendedCounter == 0)
                throw new ArgumentException("Call to ResumeNotifications without call to SuspendNotification");
            --this.notificationsSuspendedCounter;
            if (this.notificationsSuspendedCounter != 0)
                return;
            this.NotifyUpdateCompleted(this.pendingMinIndexToUpdate);
            this.pendingMinIndexToUpdate = -1;
            this.NotifySelectionChanged(this.pendingMinIndexToUpdateSelection);
            this.pendingMinIndexToUpdateSelection = -1;
        }

        /// <summary>
        /// While suspended only the lowest index is kept: reports of 7 then 3 leave 3 pending. When
        /// not suspended, the event carries the item at the index, or null if out of range.
        /// </summary>
        private void NotifyUpdateCompleted(int index)
        {
            if (this.notificationsSuspendedCounter == 0)
            {
                RsgModel.EventInfo eventInfo = new RsgModel.EventInfo(this.GetItem(index));
                if (this.UpdateCompleted == null)
                    return;
                this.UpdateCompleted((object)this, eventInfo);
            }
            else
            {
                if (this.pendingMinIndexToUpdate >= 0)
                {
                    this.pendingMinIndexToUpdate = Math.Min(this.pendingMinIndexToUpdate, index);
                }
                else
                {
                    this.pendingMinIndexToUpdate = index;
                }
            }
        }

        private void NotifySelectionChanged(int minIndex)
        {
            if (this.notificationsSuspendedCounter == 0)
            {
                RsgModel.EventInfo eventInfo = new RsgModel.EventInfo(this.GetItem(minIndex));
                if (this.SelectionChanged == null)
                    return;
                this.SelectionChanged((object)this, eventInfo);
            }
            else
            {
                if (this.pendingMinIndexToUpdateSelection >= 0)
                {
                    this.pendingMinIndexToUpdateSelection = Math.Min(this.pendingMinIndexToUpdateSelection, minIndex);
                }
                else
                {
                    this.pendingMinIndexToUpdateSelection = minIndex;
                }
            }
        }

        private void NotifyStartPositionChanged()
        {
            if (this.StartPositionChanged == null)
                return;
            this.StartPositionChanged((object)this, EventArgs.Empty);
        }

        /// <summary>
        /// Compares cmdTime with the span of the item before insertIndex, or zero to zero when
        /// there is none. Strictly inside gives Split with deltas to both ends; equal to its end
        /// gives Default; past its end at Count gives Padding, e.g. an end of 20s and a command at
        /// 25s give leftDelta 5s. Anything else is Default with zero deltas.
        /// </summary>
        private RsgModel.InsertionMode GetInsertionMode(int insertIndex, TimeSpan cmdTime, out TimeSpan leftDelta, out TimeSpan rightDelta)
        {
            RsgModelItem rsgModelItem = this.GetItem(insertIndex - 1);
            TimeSpan timeSpan1 = rsgModelItem != null ? rsgModelItem.StartTime : TimeSpan.Zero;
            TimeSpan timeSpan2 = rsgModelItem != null ? rsgModelItem.EndTime : TimeSpan.Zero;
            if (timeSpan1 < cmdTime && cmdTime < timeSpan2)
            {
                leftDelta = cmdTime - timeSpan1;
                rightDelta = timeSpan2 - cmdTime;
                return RsgModel.InsertionMode.Split;
            }
            if (cmdTime == timeSpan2)
            {
                leftDelta = TimeSpan.Zero;
                rightDelta = TimeSpan.Zero;
                return RsgModel.InsertionMode.Default;
            }
            if (insertIndex == this.items.Count && cmdTime > timeSpan2)
            {
                leftDelta = cmdTime - timeSpan2;
                rightDelta = TimeSpan.Zero;
                return RsgModel.InsertionMode.Padding;
            }
            leftDelta = TimeSpan.Zero;
            rightDelta = TimeSpan.Zero;
            return RsgModel.InsertionMode.Default;
        }

        /// <summary>
        /// A non-zero item matches when time lies in its half-open span and a zero-length item when
        /// its start equals time; Count is returned when none matches.
        /// </summary>
        private int GetFirstItemIndex(TimeSpan time)
        {
            int index = 0;
            while (index < this.items.Count)
            {
                RsgModelItem rsgModelItem = this.items[index];
                if (rsgModelItem.TimeLength != TimeSpan.Zero)
                {
                    if (rsgModelItem.StartTime <= time && time < rsgModelItem.EndTime)
                        return index;
                }
                else if (rsgModelItem.StartTime == time)
                    return index;
                ++index;
            }
            return index;
        }

        /// <summary>
        /// From the first matching item, finds the first one ending after time and returns the
        /// index after it if it starts before time, otherwise its own index. Example: items
        /// spanning 0s to 10s and 10s to 20s give 2 for 15s, 1 for 10s and Count for 25s.
        /// </summary>
        public int GetBestInsertIndex(TimeSpan time)
        {
            int firstItemIndex = this.GetFirstItemIndex(time);
            for (; firstItemIndex < this.items.Count; ++firstItemIndex)
            {
                if (time < this.items[firstItemIndex].EndTime)
                {
                    if (this.items[firstItemIndex].StartTime < time)
                        return firstItemIndex + 1;
                    return firstItemIndex;
                }
            }
            return firstItemIndex;
        }

        public static RsgModelItem CreateKeepGoingItem(TimeSpan keepGoingLength)
        {
            // The keep-going command starts at zero; UpdateItems sets the real start once it is in
            // the list.
            return (RsgModelItem)new RsgModelItemEx(RsgModel.CreateKeepGoingCommand(keepGoingLength), 0);
        }

        private static IRsgCommand CreateKeepGoingCommand(TimeSpan keepGoingLength)
        {
            return (IRsgCommand)new KeepGoingCommand(TimeSpan.Zero, keepGoingLength);
        }

        /// <summary>
        /// Lays items end to end from the end of the item before startIndex and renumbers them.
        /// Example: previous EndTime 10s and lengths 3s and 5s give starts 10s and 13s. An
        /// out-of-range start does nothing.
        /// </summary>
        private void UpdateItems(int startIndex)
        {
            if (!this.CheckIndex(startIndex))
                return;
            TimeSpan zero = startIndex > 0 ? this.items[startIndex - 1].EndTime : TimeSpan.Zero;
            for (int index = startIndex; index < this.items.Count; ++index)
            {
                RsgModelItemEx rsgModelItemEx = this.items[index];
                rsgModelItemEx.StartTime = zero;
                rsgModelItemEx.Index = index;
                zero += rsgModelItemEx.TimeLength;
            }
        }

        private static RsgModelItemEx UpcastArgument(RsgModelItem item)
        {
            RsgModelItemEx rsgModelItemEx = item as RsgModelItemEx;
            if (rsgModelItemEx == null)
                throw new ArgumentException("Argument item is of wrong type");
            return rsgModelItemEx;
        }

        /// <summary>
        /// Valid indices are 0 through Count - 1.
        /// </summary>
        private bool CheckIndex(int index)
        {
            if (index >= 0)
                return index < this.items.Count;
            return false;
        }

        private void SetActionsDict(IActionsDict actionsDict)
        {
            this.actionsDict = actionsDict ?? (IActionsDict)RsgModel.defaultActionsDict;
        }

        /// <summary>
        /// Chosen by GetInsertionMode and consumed by CreateInsertInfo.
        /// </summary>
        private enum InsertionMode
        {
            Default,
            Split,
            Padding,
        }

        /// <summary>
        /// One insertion at Index; enumerating it yields Items. PreReminder holds the length wanted
        /// for the padding item before the chunk, and PostReminder is set to null where chunks are
        /// rebuilt from deletes.
        /// </summary>
        private class ExtendedChunk : IExtendedInfoChunk, System.Collections.IEnumerable
        {
            public int Index { get; set; }

            public IList<RsgModelItem> Items = (IList<RsgModelItem>)new List<RsgModelItem>();

            public TimeSpan? PreReminder { get; set; }

            public TimeSpan? PostReminder { get; set; }

            public int Count
            {
                get
                {
                    return this.Items.Count;
                }
            }

            public System.Collections.IEnumerator GetEnumerator()
            {
                return this.Items.GetEnumerator();
            }
        }

        private class ExtendedInfo
        {
            public readonly IList<RsgModel.ExtendedChunk> Chunks = (IList<RsgModel.ExtendedChunk>)new List<RsgModel.ExtendedChunk>();
        }

        /// <summary>
        /// Describes removing Size items from StartIndex, with the length of the padding before it
        /// kept in PreReminder.
        /// </summary>
        private class ReducedChunk : IReducedInfoChunk
        {
            public int StartIndex { get; set; }

            public int Size { get; set; }

            public TimeSpan? PreReminder { get; set; }
        }

        private class ReducedInfo
        {
            public readonly IList<RsgModel.ReducedChunk> Chunks = (IList<RsgModel.ReducedChunk>)new List<RsgModel.ReducedChunk>();
        }

        /// <summary>
        /// Fallback labels used to name undo actions when no dictionary is supplied.
        /// </summary>
        private class DefaultActionsDict : RsgModel.IActionsDict
        {
            public string InsertItem
            {
                get
                {
                    return "<item insertion>";
                }
            }

            public string ReplaceItem
            {
                get
                {
                    return "<item replacement>";
                }
            }

            public string DeleteItem
            {
                get
                {
                    return "<item deletion>";
                }
            }

            public string Simplify
            {
                get
                {
                    return "<simplification>";
                }
            }

            public string Copy
            {
                get
                {
                    return "<copy>";
                }
            }

            public string Move
            {
                get
                {
                    return "move";
                }
            }
        }

        /// <summary>
        /// Item is null when the reported index has no item, such as after Clear or a tail delete.
        /// </summary>
        public class EventInfo : EventArgs
        {
            private RsgModelItem item;

            public EventInfo(RsgModelItem item)
            {
                this.item = item;
            }

            public RsgModelItem Item
            {
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Suspends notifications for the lifetime of a using block; each Dispose resumes once, and
        /// resuming with the counter at zero throws.
        /// </summary>
        internal class NotificationsSuspender : IDisposable
        {
            private RsgModel model;

            public NotificationsSuspender(RsgModel model)
            {
                this.model = model;
                this.model.SuspendNotifications();
            }

            public void Dispose()
            {
                this.model.ResumeNotifications();
            }
        }

        /// <summary>
        /// Labels passed to the undo client to name each kind of action.
        /// </summary>
        public interface IActionsDict
        {
            string InsertItem { get; }

            string ReplaceItem { get; }

            string DeleteItem { get; }

            string Simplify { get; }

            string Copy { get; }

            string Move { get; }
        }

        public delegate void ListActionDelegate(object o, RsgModel.EventInfo info);
    }
}
