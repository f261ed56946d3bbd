using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using WelleVia.Utils.Parameters;
using WelleVia.Utils.Settings.Groups;

namespace GsgUi.Utils.Settings
{
	/// <summary>
	/// A settings group made of a window's controls: each field marked [UiConfigParam] becomes an
	/// entry "GroupName.FieldName=value", saved and restored with AppSettings.SaveSettingGroup and
	/// LoadSettingGroup (SettingsGroup).
	/// </summary>
	public class UiSettingsGroupWrapper
	{
		const char NameValueSeparator = '=';

		readonly string groupName;
		readonly ControlsSettingGroup settingsGroup = new ControlsSettingGroup();

		public UiSettingsGroupWrapper(string groupName)
		{
			this.groupName = groupName;
		}

		public AppSettingGroupAbstract SettingsGroup
		{
			get { return settingsGroup; }
		}

		/// <summary>
		/// Adds an entry for every [UiConfigParam] field of the object (public or not). The fields
		/// must already hold their controls; a field's default value is shown at once.
		/// </summary>
		public void AddControlSettingsAutomatically(object owner)
		{
			var fields = owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			foreach (var field in fields)
			{
				var attribute = field.GetCustomAttribute<UiConfigParamAttribute>();
				object control = field.GetValue(owner);
				// A marked control that this instance doesn't create (null) has nothing to save.
				if (attribute == null || control == null)
					continue;

				var param = new ControlParam(groupName + "." + (attribute.Name ?? field.Name), control);
				if (attribute.DefaultValue != null)
					param.StringToValue(ToSettingString(attribute.DefaultValue));
				settingsGroup.AddParam(param);
			}
		}

		static string ToSettingString(object value)
		{
			if (value is bool)
				return (bool)value ? "1" : "0";
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		class ControlsSettingGroup : AppSettingGroupAbstract
		{
			public void AddParam(ParamAbstract param)
			{
				Add(param);
			}
		}

		/// <summary>
		/// One control's value as text: check boxes as 1/0, numbers and times invariant, checked
		/// list items as their indices, selection lines and combo logics as their texts, combo
		/// binders as their keys.
		/// </summary>
		class ControlParam : ParamAbstract
		{
			readonly object control;

			public ControlParam(string name, object control)
				: base(name, NameValueSeparator)
			{
				if (control == null)
					throw new ArgumentNullException(name);
				this.control = control;
			}

			public override string ValueToString()
			{
				if (control is CheckBox)
					return ToSettingString(((CheckBox)control).Checked);
				if (control is NumericUpDown)
					return ToSettingString(((NumericUpDown)control).Value);
				if (control is TimeSpanCtrl)
					return ((TimeSpanCtrl)control).Interval.ToString("c", CultureInfo.InvariantCulture);
				if (control is CheckedListBox)
					return string.Join(",", ((CheckedListBox)control).CheckedIndices.Cast<int>());
				if (control is AbstractSelectionLineLogic)
					return ((AbstractSelectionLineLogic)control).CurrentText;
				if (control is AbstractComboSelectionLogic)
					return ((AbstractComboSelectionLogic)control).CurrentSelectedText ?? string.Empty;
				if (IsComboBinder())
					return ToSettingString(control.GetType().GetMethod("GetCurrent").Invoke(control, null));
				throw new NotSupportedException(Name + ": " + control.GetType().Name);
			}

			/// <summary>
			/// Text that does not fit the control leaves it unchanged and returns false.
			/// </summary>
			public override bool StringToValue(string strValue)
			{
				try
				{
					if (control is CheckBox)
						((CheckBox)control).Checked = strValue.Trim() == "1";
					else if (control is NumericUpDown)
					{
						var numeric = (NumericUpDown)control;
						var value = decimal.Parse(strValue, CultureInfo.InvariantCulture);
						numeric.Value = Math.Min(numeric.Maximum, Math.Max(numeric.Minimum, value));
					}
					else if (control is TimeSpanCtrl)
						((TimeSpanCtrl)control).Interval = TimeSpan.ParseExact(strValue, "c", CultureInfo.InvariantCulture);
					else if (control is CheckedListBox)
						SetCheckedIndices((CheckedListBox)control, strValue);
					else if (control is AbstractSelectionLineLogic)
						((AbstractSelectionLineLogic)control).MainControl.Text = strValue;
					else if (control is AbstractComboSelectionLogic)
						return SelectComboText((AbstractComboSelectionLogic)control, strValue);
					else if (IsComboBinder())
						SetComboBinderKey(strValue);
					else
						return false;
					return true;
				}
				catch (FormatException)
				{
					return false;
				}
				catch (OverflowException)
				{
					return false;
				}
				catch (ArgumentException)
				{
					return false;
				}
			}

			bool IsComboBinder()
			{
				for (var type = control.GetType(); type != null; type = type.BaseType)
				{
					if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(ComboBinder<>))
						return true;
				}
				return false;
			}

			void SetComboBinderKey(string strValue)
			{
				var setCurrent = control.GetType().GetMethod("SetCurrent");
				var keyType = setCurrent.GetParameters()[0].ParameterType;
				object key = keyType.IsEnum
					? Enum.Parse(keyType, strValue)
					: Convert.ChangeType(strValue, keyType, CultureInfo.InvariantCulture);
				setCurrent.Invoke(control, new[] { key });
			}

			static void SetCheckedIndices(CheckedListBox listBox, string strValue)
			{
				var indices = strValue.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
					.Select(s => int.Parse(s, CultureInfo.InvariantCulture)).ToList();
				for (int i = 0; i < listBox.Items.Count; i++)
					listBox.SetItemChecked(i, indices.Contains(i));
			}

			/// <summary>
			/// Selects the item with the saved text; the combo logics keep that lookup to themselves.
			/// </summary>
			static bool SelectComboText(AbstractComboSelectionLogic logic, string text)
			{
				if (string.IsNullOrEmpty(text))
					return true;
				var select = typeof(AbstractComboSelectionLogic).GetMethod("TrySetAsCurrentItemByText",
					BindingFlags.Instance | BindingFlags.NonPublic);
				return (bool)select.Invoke(logic, new object[] { text });
			}
		}
	}
}
