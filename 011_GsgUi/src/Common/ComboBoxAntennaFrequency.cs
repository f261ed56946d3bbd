using System.Collections.Generic;
using System.Windows.Forms;

namespace GsgUi.Common
{
	/// <summary>
	/// Drop-down of an antenna model's measurement frequencies, in model order, so the selected
	/// index is the measurement index.
	/// </summary>
	public class ComboBoxAntennaFrequency : ComboBox
	{
		/// <summary>
		/// Refills the list, keeping the selected frequency when it is still listed and else
		/// selecting the first one.
		/// </summary>
		public void InitializeItems(List<double> frequencies)
		{
			object selected = SelectedItem;

			BeginUpdate();
			Items.Clear();
			foreach (double frequency in frequencies)
				Items.Add(frequency);
			EndUpdate();

			int index = selected == null ? -1 : Items.IndexOf(selected);
			if (index < 0 && Items.Count > 0)
				index = 0;
			SelectedIndex = index;
		}
	}
}
