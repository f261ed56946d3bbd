/*
 * Drives a combo box and settings button for choosing a receiver from a receivers configuration,
 * with a trailing "Other" entry that stands for no receiver. The factory builds the controls and
 * adds them to a field row. The constructor picks the config and fills the list. The settings
 * button edits a copy of the receivers in a dialog; on OK the copy replaces the config's list, the
 * items are rebuilt and the change is announced.
 */
using TalriTiaAppControls.Controls;
using WelleVia.Remote.Receiver;
using GsgUi.Properties;
using System.Linq;
using System.Windows.Forms;

namespace GsgUi.Remote.Receiver {
	class ReceiverSelectionLogic : AbstractComboSelectionLogic {
		private readonly AllReceiversConfig receiversConfig;

		public AllReceiversConfig ReceiversConfig { get { return receiversConfig; } }

		public bool IsOtherSelected {
			get {
				return CurrentSelectedItem == DummyOtherReceiverItem.Instance;
			}
		}

		public ReceiverConfig CurrentSelectedReceiver {
			get {
				// "Other" yields null here, so callers check IsOtherSelected to tell it apart from
				// having no selection.
				if (CurrentSelectedItem == DummyOtherReceiverItem.Instance) { return null; }
				return CurrentSelectedItem as ReceiverConfig;
			}
		}

		public static ReceiverSelectionLogic CreateInFieldTupleControl(FieldTupleControl control, string label, AllReceiversConfig config = null) {
			var combo = new ComboBox();
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			var configButton = CreateDefaultButton(Resources.icoAppSettings.ToBitmap());
			control.AddControl(label, combo, configButton);

			return new ReceiverSelectionLogic(combo, configButton, config);
		}

		public ReceiverSelectionLogic(ComboBox combo, Button configButton, AllReceiversConfig receiversConfig) : base(combo, configButton) {
			// A null config falls back to the shared GlobalConfig.
			this.receiversConfig = receiversConfig != null ? receiversConfig : AllReceiversConfig.GlobalConfig;
			this.UpdateComboItemsList();
		}

		protected override bool IsConfigButtonEnabled(object item) {
			return true;
		}

		protected override string GetItemAsText(object item){
			if (item == null) { return null; }
			if (item == DummyOtherReceiverItem.Instance) { return item.ToString(); }
			var configItem = item as ReceiverConfig;
			if (configItem == null) { return null; }
			return configItem.Name;
		}

		protected override void ShowConfigDialog() {
			var form = new ReceiversListForm();
			// Each receiver is cloned, so edits made in a cancelled dialog never reach the config.
			var clonedList = receiversConfig.ConfigRoot.Receivers.Select(item => item.Clone()).ToList();
			form.SetReceivers(clonedList);

			if(DialogResult.OK == form.ShowDialog(this.combo)) {
				receiversConfig.ConfigRoot.Receivers = form.GetReceivers();
				// Items are rebuilt before reselecting, so the dialog's chosen receiver is in the
				// combo.
				this.UpdateComboItemsList();
				this.NotifyConfigChanged();
				this.TrySetAsCurrentItem(form.CurrentSelectedReceiverConfig);
			}
		}

		protected override System.Collections.Generic.IEnumerable<object> GetComboItems() {
			var result = new System.Collections.Generic.List<object>(receiversConfig.ConfigRoot.Receivers.Count);

			foreach (var item in receiversConfig.ConfigRoot.Receivers) {
				result.Add(item);
			}

			// "Other" always comes after every configured receiver and is also the default item.
			result.Add(DummyOtherReceiverItem.Instance);

			return result;
		}

		protected override object GetDefaultItem() {
			return DummyOtherReceiverItem.Instance;
		}



		private class DummyOtherReceiverItem {
			/// <summary>
			/// The private constructor keeps Instance the only object, so reference comparison
			/// identifies "Other".
			/// </summary>
			DummyOtherReceiverItem() { }

			public static readonly DummyOtherReceiverItem Instance = new DummyOtherReceiverItem();

			public override string ToString(){
				return "Other";
			}
		}
	}
}
