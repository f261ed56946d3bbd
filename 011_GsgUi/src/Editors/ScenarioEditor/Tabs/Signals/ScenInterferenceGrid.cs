/*
 * Shows the scenario's interference signals in a property grid and keeps the grid and
 * Uc.Params.Interference.Signals in step. DataToView rebuilds the grid items from the parameters,
 * and the add and delete buttons change the parameter list and the grid together. The add button
 * stays enabled only while ScenSignalsCounts accepts one more interference signal.
 */
using System.Windows.Forms;
using TalriTiaAppControls.Simple;
using WelleVia.Editors.Scenario;
using GsgUi.Translation;

namespace GsgUi.Editors.ScenarioEditor.Tabs.Signals
{
    internal class ScenInterferenceGrid : ScenSignalsGrid<ScenInterferenceItem>
    {
        public ScenInterferenceGrid(ScenUcSignals uc)
            : base(uc, uc.propGridInt)
        {            
        }

        public void Localize()
        {
            Uc.groupBoxInt.Text = GsgUiTranslation.ScenSignInterSignals();
        }

        public override  void InitToolTips()
        {
            base.InitToolTips();
            GlobalToolTip.Add(Uc.groupBoxInt, GsgUiTranslation.ScenSignInterSignalsDescr());

        }

        public void DataToView()
        {
            GridWrapper.RemoveAllItems();
            RemoveSignalItems();
            foreach (var item in Uc.Params.Interference.Signals)
            {
                AddSignalItem(new ScenInterferenceItem(item));
            }

            UpdateButtonsEnableState();
        }

        public override void UpdateButtonsEnableState()
        {
            base.UpdateButtonsEnableState();

            var sc = new ScenSignalsCounts(Uc.Params);
            // Tests a count one above the current one: with 3 signals it asks about 4, so reaching
            // the limit disables Add.
            ButtonAdd.Enabled = sc.SetInterference(Uc.Params.Interference.Signals.Count + 1);
        }


        protected override void OnClickAddSignal()
        {
            var item = new WelleVia.Editors.Scenario.Parameters.ComplexSignals.ScenParamInterferenceSignal();
            // The new parameter goes into the model list before its grid item is built from it.
            Uc.Params.Interference.Signals.Add(item);
            AddSignalItem(new ScenInterferenceItem(item));
        }

        protected override void OnClickDeleteSelectedSignal()
        {
            var item = GetSelectedSignalItem();
            if (item == null)
            {
                return;
            }
            // The item leaves the grid, the item list and the model, and the remaining items are
            // then renumbered so their names stay consecutive.
            GridWrapper.RemoveItem(item.Item);
            PropsItems.Remove(item);
            Uc.Params.Interference.Signals.Remove(item.Signal);
            OnSignalsCountChanged();
        }
    }
}
