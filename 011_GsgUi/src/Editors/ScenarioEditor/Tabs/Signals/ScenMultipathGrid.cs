/*
 * Lists the scenario's multipath signals in a property grid, one ScenMultipathItem per signal, and
 * keeps the grid and Uc.Params.Multipath.Signals in step on add and delete. DataToView rebuilds
 * the grid from the parameters, and the add button is enabled only while one more multipath signal
 * is allowed.
 */
using System.Collections.Generic;
using TalriTiaAppControls.Simple;
using WelleVia.Editors.Scenario;
using WelleVia.Editors.Scenario.Parameters;
using WelleVia.Editors.Scenario.Parameters.ComplexSignals;
using GsgUi.Translation;

namespace GsgUi.Editors.ScenarioEditor.Tabs.Signals
{
	class ScenMultipathGrid : ScenSignalsGrid<ScenMultipathItem>
	{
		public ScenMultipathGrid(ScenUcSignals uc) : base(uc, uc.propGridMps)
		{
		}

		public void Localize()
		{
			Uc.groupBoxMp.Text = GsgUiTranslation.ScenSignMultSignals();
		}

		public override void InitToolTips()
		{
			base.InitToolTips();

			GlobalToolTip.Add(Uc.groupBoxMp, GsgUiTranslation.ScenSignMultSignalsDescr());
		}

		public void DataToView()
		{
			GridWrapper.RemoveAllItems();
			foreach (ScenParamMultipathSignal sg in Uc.Params.Multipath.Signals)
			{
				AddSignalItem(new ScenMultipathItem(sg));
			}
			UpdateButtonsEnableState();
		}

		public override void UpdateButtonsEnableState()
		{
			base.UpdateButtonsEnableState();

			ScenSignalsCounts cnt = new ScenSignalsCounts(Uc.Params);
			// Tests the count after one more addition, so the button disables once the limit is
			// reached.
			ButtonAdd.Enabled = cnt.SetMultipath(Uc.Params.Multipath.Signals.Count + 1);
		}

		protected override void OnClickAddSignal()
		{
			ScenParamMultipathSignal sng = new ScenParamMultipathSignal();
			Uc.Params.Multipath.Signals.Add(sng);
			AddSignalItem(new ScenMultipathItem(sng));
		}

		protected override void OnClickDeleteSelectedSignal()
		{
			// Does nothing without a selection; otherwise removes the item from the grid, the item
			// list and the parameters, then refreshes through OnSignalsCountChanged.
			ScenMultipathItem item = GetSelectedSignalItem();
			if (item == null) { return; }
			GridWrapper.RemoveItem(item.Item);
			PropsItems.Remove(item);
			Uc.Params.Multipath.Signals.Remove(item.Signal);
			OnSignalsCountChanged();
		}
	}
}
