using System;

namespace GsgUi.Utils.Settings
{
	/// <summary>
	/// Marks a field holding a control (or a control's logic) whose value UiSettingsGroupWrapper
	/// saves to and restores from the settings. The entry is named after the field unless a name is
	/// given; a default value is what the control shows until the settings hold one.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class UiConfigParamAttribute : Attribute
	{
		public string Name { get; private set; }

		public object DefaultValue { get; private set; }

		public UiConfigParamAttribute()
		{
		}

		public UiConfigParamAttribute(string name)
		{
			Name = name;
		}

		public UiConfigParamAttribute(bool defaultValue)
		{
			DefaultValue = defaultValue;
		}
	}
}
