/*
 * Base for the scenario editor's signal property grids. It wraps a PropertyGrid, adds icon-only
 * add, delete, collapse, expand and help buttons to its tool strip, and keeps PropsItems in the
 * order the items were added. Subclasses create the items and handle add and delete. Each added
 * item's Update event comes back here to refresh the grid and report a parameter change through
 * Uc. Whenever the count changes, every item is renamed by its position.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TalriTiaAppControls.PropGridEx;
using TalriTiaAppControls.PropGridEx.Base;
using TalriTiaAppControls.PropGridEx.Items;
using TalriTiaAppUtilities.Translation;
using GsgUi.Translation;

namespace GsgUi.Editors.ScenarioEditor.Tabs.Signals
{
    internal abstract class ScenSignalsGrid<T> where T : ScenSignalsItem
    {
        protected readonly ScenUcSignals Uc;
        protected readonly PropGridWrapper GridWrapper;

        protected readonly ToolStripButton ButtonAdd = new ToolStripButton(string.Empty, Properties.Resources.icoAdd.ToBitmap());
        protected readonly ToolStripButton ButtonDelete = new ToolStripButton(string.Empty, Properties.Resources.icoDelete.ToBitmap());
        protected readonly ToolStripButton ButtonCollapse = new ToolStripButton(string.Empty, Properties.Resources.icoCollapse.ToBitmap());
        protected readonly ToolStripButton ButtonExpand = new ToolStripButton(string.Empty, Properties.Resources.icoExpand.ToBitmap());
        protected readonly ToolStripButton ButtonHelp = new ToolStripButton(string.Empty, Properties.Resources.icoHelp.ToBitmap());

        /// <summary>
        /// Items in the order they were added; each item's index sets the number in its name.
        /// </summary>
        protected readonly List<T> PropsItems = new List<T>();

        protected ScenSignalsGrid(ScenUcSignals uc, PropertyGrid pg)
        {
            Uc = uc;
            GridWrapper = new PropGridWrapper(pg);

            // Runs in the constructor, so the buttons are on the tool strip before any subclass
            // code runs; InitToolTips sets their tooltips later.
            InitializeGridButtons();
        }

        public virtual  void InitToolTips()
        {
            ButtonAdd.ToolTipText = CommonTranslation.Add();
            ButtonDelete.ToolTipText = CommonTranslation.Delete();
            ButtonExpand.ToolTipText = CommonTranslation.TreeExpand();
            ButtonCollapse.ToolTipText = CommonTranslation.TreeCollapse();
            ButtonHelp.ToolTipText = CommonTranslation.Help();
        }



        public virtual void UpdateButtonsEnableState()
        {
            var sel = GridWrapper.Grid.SelectedGridItem != null;

            // The && keeps IsSignalSelected from running when nothing is selected, because
            // GetSelectedSignalItem reads SelectedGridItem without a null check.
            ButtonDelete.Enabled = sel && IsSignalSelected();
            ButtonCollapse.Enabled = ButtonExpand.Enabled = sel;
        }

        public virtual void OnPropGridValueChanged()
        {
            foreach (var signal in PropsItems)
            {
                signal.OnPropGridValueChanged();
            }
            // A single parameter change is reported after every item has handled the edit.
            Uc.FireParamsChanged();
        }

        private void InitializeGridButtons()
        {
            GridWrapper.ShowToolStripButton(PropGridWrapper.ButtonType.PropertySort, false);
            GridWrapper.ShowToolStripButton(PropGridWrapper.ButtonType.PropertyTabs, false);
            GridWrapper.ShowToolStripButton(PropGridWrapper.ButtonType.ViewSortedByProps, true);

            ButtonAdd.Click += (sender, e) => OnClickAddSignal();
            // Add and delete go at tool strip positions 2 and 3; collapse, expand and help are
            // appended at the end.
            GridWrapper.InsertToolStripButton(2, ButtonAdd);

            ButtonDelete.Click += (sender, e) => OnClickDeleteSelectedSignal();
            GridWrapper.InsertToolStripButton(3, ButtonDelete);

            ButtonCollapse.Click += (sender, e) => GridWrapper.Grid.CollapseAllGridItems();
            GridWrapper.AddToolStripButton(ButtonCollapse);

            ButtonExpand.Click += (sender, e) => GridWrapper.Grid.ExpandAllGridItems();
            GridWrapper.AddToolStripButton(ButtonExpand);

            // Starts checked; after each toggle, OnClickToggleHelp sets Checked from HelpVisible.
            ButtonHelp.Checked = true;
            ButtonHelp.Click += (sender, e) => OnClickToggleHelp();
            GridWrapper.AddToolStripButton(ButtonHelp);            
        }

        protected abstract void OnClickAddSignal();
        protected abstract void OnClickDeleteSelectedSignal();

        protected virtual void OnClickToggleHelp()
        {
            var pg = GridWrapper.Grid;
            pg.HelpVisible = !pg.HelpVisible;
            ButtonHelp.Checked = GridWrapper.Grid.HelpVisible;
        }

        protected virtual void OnSignalsCountChanged()
        {
            var title = GsgUiTranslation.ScenSignal();
            for (var i = 0; i < PropsItems.Count; i++)
            {
                // Names are one-based with two digits, so the third item becomes the title
                // followed by " 03"; past 99 the number grows to three digits.
                PropsItems[i].Item.Name = string.Format(title + " {0:00}", i + 1);
            }

            GridWrapper.Grid.Refresh();
            Uc.UpdateControlsEnableState();
            Uc.FireParamsChanged();
        }

        protected virtual T GetSelectedSignalItem()
        {
            var pd = GridWrapper.Grid.SelectedGridItem.PropertyDescriptor as PropGridItemPropDescriptor;
            if (pd == null)
            {
                // A row whose descriptor isn't a PropGridItemPropDescriptor counts as no signal
                // selected.
                return default(T);
            }
            var expItem = pd.Item as PropGridItemExpandable;
            // Matches by reference against each signal's expandable item; if nothing matches, the
            // result is null.
            return PropsItems.FirstOrDefault(item => item.Item == expItem);
        }

        protected virtual bool IsSignalSelected()
        {
            return GetSelectedSignalItem() != null;
        }

        private void OnItemRequestUpdate()
        {
            GridWrapper.Grid.Refresh();
            // Gives the grid focus again after the refresh.
            GridWrapper.Grid.Select();
            Uc.UpdateControlsEnableState();
            Uc.FireParamsChanged();            
        }

        protected virtual void RemoveSignalItems()
        {
            while (PropsItems.Count() > 0)
            {
                GridWrapper.RemoveItem(PropsItems[0].Item);
                PropsItems.RemoveAt(0);
            }
            // Runs even when the list was already empty, so a rebuild always renumbers and reports
            // a parameter change.
            OnSignalsCountChanged();
        }

        protected virtual void AddSignalItem(T item)
        {
            item.Update += OnItemRequestUpdate;
            PropsItems.Add(item);            
            GridWrapper.AddItem(item.Item);
            // Renumbering before the selection means the new item already shows its final name
            // when it is selected.
            OnSignalsCountChanged();
            GridWrapper.SelectProperty(item.Item);            
        }

        /// <summary>
        /// Returns jammers positions
        /// </summary>
        public List<TortaNia.BaseTypes.GisJammer> GetJammers()
        {
            var jammersList = new List<TortaNia.BaseTypes.GisJammer>();
            foreach (var signalItem in PropsItems)
            {
                // Only interference items can supply jammers; for any other T the result is an
                // empty list.
                var interSignalItem = signalItem as ScenInterferenceItem;
                if (interSignalItem != null)
                {
                    if (interSignalItem.IsJammerOn())
                        jammersList.Add(interSignalItem.getJammerPosition());
                }
            }
            return jammersList;
        }
    }
}
