/*
 * Shows one interference signal as a property-grid node whose child rows mirror the signal's
 * parameters, and keeps the two in step in both directions. The constructor builds the rows and
 * calls OnParamsChanged to copy signal values into them, while OnPropGridValueChanged copies edits
 * back into the signal. Which rows are attached depends on state: the mode picks the offset and
 * sweep rows, the jammer switch picks the position rows, and the signal type picks a set of
 * per-range on/off rows. Save hooks on the signal validate before saving and reload the rows
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using TalriTiaAppControls.PropGridEx.Base;
using TalriTiaAppControls.PropGridEx.Items;
using TalriTiaAppControls.Simple;
using TalriTiaAppUtilities.Translation;
using TortaNia.BaseTypes;
using TalriTiaNmea.BaseTypes;
using WelleVia.Editors.Scenario.Parameters.ComplexSignals;
using GsgUi.Editors.ScenarioEditor.PropGrid;
using GsgUi.Translation;

namespace GsgUi.Editors.ScenarioEditor.Tabs.Signals
{
	class ScenInterferenceItem : ScenSignalsItem
	{
		/// <summary>
		/// Stored in JammerPosition while the jammer is off; OnParamsChanged compares against it to
		/// choose the switch position.
		/// </summary>
		private const string JAMMER_NOT_SET = "Not set";

		/// <summary>
		/// Order must match itemsMode in the constructor, because the selected index of _itemMode
		/// is cast straight to this enum and also stored as Signal.Mode.Value.
		/// </summary>
		private enum MODE
		{
			MODE_MODULATED,
			MODE_PRN,
			MODE_UNMODULATED,
			MODE_SWEEP,
			MODE_NOISE
		}

		/// <summary>
		/// Power ceilings in dBm chosen by UpdatePowerRanges from the jammer switch; for example,
		/// turning the jammer off while power is 10 clamps it to -65.
		/// </summary>
		private int PowerMaxValue_JammerOn = 60;
		private int PowerMaxValue_JammerOff = -65;

		public readonly ScenParamInterferenceSignal Signal;
		readonly PropGridItemEnumEx _itemSignalType;
		PropGridItemEnumEx _itemMode;
		PropGridItemEnumEx _itemJammerIsOn;
		PropGridItemJammerLatitude _itemJammerLatitude;
		PropGridItemJammerLongitude _itemJammerLongitude;
		PropGridItemDouble _itemJammerAltitude;
		PropGridItemDouble _itemStartOffset;
		PropGridItemDouble _itemEndOffset;
		PropGridItemDouble _itemSweepTime;
		readonly PropGridItemSInt64 _itemSatId;
		readonly PropGridItemPrefixSi _itemPower;
		readonly PropGridItemPrefixSi _itemFreqOffset;
		/// <summary>
		/// Current on/off rows, one per range of the selected signal type; each row's StringId is
		/// the range id used to find the matching integer parameter.
		/// </summary>
		List<PropGridItemEnumEx> _itemsRanges = new List<PropGridItemEnumEx>();

		public ScenInterferenceItem(ScenParamInterferenceSignal signal) : base(GsgUiTranslation.ScenSignInterSignalDescr())
		{
			Signal = signal;

			Signal.OnPrepareSaving += PrepareSaving;
			Signal.OnSavingDone += SavingDone;

			string[] itemsYesNo = { CommonTranslation.Off(), CommonTranslation.On() };

			// The type choices are the keys of rangesDictionary, so the type list and the range
			// lookup in AddRangesForSignalType come from the same source.
			string[] itemsSignalType = new string[ScenParamInterferenceSignal.rangesDictionary.Keys.Count];
			string[] itemsMode = { GsgUiTranslation.ScenSignModeModulated(), GsgUiTranslation.ScenSignModePrn(), GsgUiTranslation.ScenSignModeUnmodulated(), GsgUiTranslation.ScenSignModeSweep(), GsgUiTranslation.ScenSignModeNoise() };

			ScenParamInterferenceSignal.rangesDictionary.Keys.CopyTo(itemsSignalType, 0);

			_itemSignalType = new PropGridItemEnumEx(Category, GsgUiTranslation.ScenSignInterType(), GsgUiTranslation.ScenSignInterTypeDescr(), itemsSignalType, true);
			_itemSatId = new PropGridItemSInt64(Category, GsgUiTranslation.ScenSignInterSatId(), GsgUiTranslation.ScenSignInterSatIdDescr(), signal.SatId.MinValue, signal.SatId.MaxValue);
			_itemPower = new PropGridItemPrefixSi(Category, GsgUiTranslation.ScenSignInterPower(), GsgUiTranslation.ScenSignInterPowerDescr(), signal.Power.MinValue, signal.Power.MaxValue, "dBm");
			_itemFreqOffset = new PropGridItemPrefixSi(Category, GsgUiTranslation.ScenSignInterFreqOffset(), GsgUiTranslation.ScenSignInterFreqOffsetDescr(), signal.FreqOffset.MinValue, signal.FreqOffset.MaxValue, "Hz");
			_itemMode = new PropGridItemEnumEx(Category, GsgUiTranslation.ScenSignInterModul(), GsgUiTranslation.ScenSignInterModulDescr(), itemsMode, true);
			// Start offset, end offset and sweep time are created here but attached only by
			// UpdateLayoutForMode, depending on the mode.
			_itemStartOffset = new PropGridItemPrefixSi(Category, GsgUiTranslation.ScenSignStartOffset(), GsgUiTranslation.ScenSignStartOffsetDescr(), Signal.StartOffset.MinValue, Signal.StartOffset.MaxValue, "Hz");
			_itemEndOffset = new PropGridItemPrefixSi(Category, GsgUiTranslation.ScenSignEndOffset(), GsgUiTranslation.ScenSignEndOffsetDescr(), Signal.EndOffset.MinValue, Signal.EndOffset.MaxValue, "Hz");
			_itemSweepTime = new PropGridItemPrefixSi(Category, GsgUiTranslation.ScenSignSweepTime(), GsgUiTranslation.ScenSignSweepTimeDescr(), Signal.SweepTime.MinValue, Signal.SweepTime.MaxValue, "usec");
			_itemJammerIsOn = new PropGridItemEnumEx(Category, GsgUiTranslation.ScenSignJammerIsOn(), GsgUiTranslation.ScenSignJammerIsOnDecr(), itemsYesNo, true);
			_itemJammerLatitude = new PropGridItemJammerLatitude(Category, GsgUiTranslation.ScenSignJmrLat(), GsgUiTranslation.ScenSignJmrDescr());
			_itemJammerLongitude = new PropGridItemJammerLongitude(Category, GsgUiTranslation.ScenSignJmrLon(), GsgUiTranslation.ScenSignJmrDescr());
			// Altitude is limited to ±100000 m and starts at 0 until OnParamsChanged reads a
			// stored position.
			_itemJammerAltitude = new PropGridItemPrefixSi(Category, GsgUiTranslation.ScenSignJmrAlt(), GsgUiTranslation.ScenSignJmrDescr(), -100000, 100000, "m");
			_itemJammerAltitude.Value = 0;

			// These adds fix the initial row order; range, mode and jammer rows are appended later
			// by the layout methods.
			Item.CustomChildItems.Add(_itemSatId);
			Item.CustomChildItems.Add(_itemSignalType);
			Item.CustomChildItems.Add(_itemMode);
			Item.CustomChildItems.Add(_itemPower);
			Item.CustomChildItems.Add(_itemJammerIsOn);
			Item.CustomChildItems.Add(_itemJammerLatitude);
			Item.CustomChildItems.Add(_itemJammerLongitude);
			Item.CustomChildItems.Add(_itemJammerAltitude);
			// Must run after every row exists, since it fills them and attaches the conditional
			// ones.
			OnParamsChanged();
		}

		/// <summary>
		/// Replaces the range rows with one per range of signalType. With initializeRanges the
		/// signal's ranges are reset and only the first is switched on, so three ranges become 1,
		/// 0, 0; otherwise the stored values are shown unchanged.
		/// </summary>
		void AddRangesForSignalType(string signalType, bool initializeRanges)
		{
			// Old rows are detached first so a type change leaves no rows from the previous type.
			foreach (PropGridItemEnumEx itemEx in _itemsRanges)
			{
				Item.CustomChildItems.Remove(itemEx);
			}
			_itemsRanges.Clear();

			string[] itemsOffOn = { CommonTranslation.Off(), CommonTranslation.On() };
			if (initializeRanges)
				Signal.ResetRanges();

			int i = 0;
			foreach (ScenParamInterferenceSignal.Range range in ScenParamInterferenceSignal.rangesDictionary[signalType])
			{
				var param = Signal.GetParameterAs<WelleVia.Utils.Parameters.ParamInteger>(range.RangeId);
				if (initializeRanges)
				{
					if (i == 0)
						param.Value = 1;
					else
						param.Value = 0;
				}
				var pgi = new PropGridItemEnumEx(range.RangeId, Category, range.RangeLabel, string.Format(GsgUiTranslation.ScenInterferenceSignalRangeDescr(), (signalType + " " + range.RangeLabel)), itemsOffOn, true);
				_itemsRanges.Add(pgi);
				Item.CustomChildItems.Add(pgi);
				// Index 0 is Off and 1 is On, matching itemsOffOn and the integer stored in the
				// parameter.
				pgi.SetSelectedItem(param.Value);
				i++;
			}
		}

		/// <summary>
		/// Every mode row is detached before the switch, so repeated calls never duplicate rows and
		/// re-added rows move to the end. Modulated, PRN and unmodulated show the frequency offset;
		/// noise shows start and end offsets; sweep also adds sweep time.
		/// </summary>
		void UpdateLayoutForMode()
		{
			Item.CustomChildItems.Remove(_itemStartOffset);
			Item.CustomChildItems.Remove(_itemEndOffset);
			Item.CustomChildItems.Remove(_itemSweepTime);
			Item.CustomChildItems.Remove(_itemFreqOffset);
			switch ((MODE)_itemMode.GetSelectedItem())
			{
				case MODE.MODE_MODULATED:
					Item.CustomChildItems.Add(_itemFreqOffset);
					break;
				case MODE.MODE_PRN:
					Item.CustomChildItems.Add(_itemFreqOffset);
					break;
				case MODE.MODE_UNMODULATED:
					Item.CustomChildItems.Add(_itemFreqOffset);
					break;
				case MODE.MODE_NOISE:
					Item.CustomChildItems.Add(_itemStartOffset);
					Item.CustomChildItems.Add(_itemEndOffset);
					break;
				case MODE.MODE_SWEEP:
					Item.CustomChildItems.Add(_itemStartOffset);
					Item.CustomChildItems.Add(_itemEndOffset);
					Item.CustomChildItems.Add(_itemSweepTime);
					break;
			}
		}

		/// <summary>
		/// The switch is re-added on every call so it stays after the mode and range rows; position
		/// rows follow it only while it is On.
		/// </summary>
		void UpdateLayoutForJammer()
		{
			Item.CustomChildItems.Remove(_itemJammerIsOn);
			Item.CustomChildItems.Remove(_itemJammerLatitude);
			Item.CustomChildItems.Remove(_itemJammerLongitude);
			Item.CustomChildItems.Remove(_itemJammerAltitude);

			Item.CustomChildItems.Add(_itemJammerIsOn);

			if (IsJammerOn())
			{
				Item.CustomChildItems.Add(_itemJammerLatitude);
				Item.CustomChildItems.Add(_itemJammerLongitude);
				Item.CustomChildItems.Add(_itemJammerAltitude);
			}
		}

		/// <summary>
		/// Handles the type change first, because that rebuilds the range rows and may reset their
		/// parameters before the range values are read back. Mode layout is redone only when the
		/// mode actually differs.
		/// </summary>
		public override void OnPropGridValueChanged()
		{
			string newSignalType = _itemSignalType.Value.ToString();
			if (!newSignalType.Equals(Signal.SignalType))
			{
				OnSignalTypeChanged(newSignalType, true);
			}

			if (_itemMode.GetSelectedItem() != Signal.Mode.Value)
			{
				Signal.Mode.Value = _itemMode.GetSelectedItem();
				UpdateLayoutForMode();
			}

			foreach (PropGridItemEnumEx item in _itemsRanges)
			{
				var param = Signal.GetParameterAs<WelleVia.Utils.Parameters.ParamInteger>(item.StringId);
				param.Value = item.GetSelectedItem();
			}

			// Writes the position text or the off sentinel before UpdatePowerRanges, which reads
			// the same switch to set the power ceiling.
			Signal.JammerPosition.Value = (IsJammerOn()) ? GetJammerPosition() : JAMMER_NOT_SET;
			UpdateLayoutForJammer();
			UpdatePowerRanges();

			Signal.SatId.Value = _itemSatId.GetInt32();
			// Power and frequency offset are stored as integers through Convert.ToInt32, while the
			// sweep fields stay doubles.
			Signal.Power.Value = Convert.ToInt32(_itemPower.Value);
			Signal.FreqOffset.Value = Convert.ToInt32(_itemFreqOffset.Value);
			Signal.StartOffset.Value = _itemStartOffset.GetDouble();
			Signal.EndOffset.Value = _itemEndOffset.GetDouble();
			Signal.SweepTime.Value = _itemSweepTime.GetDouble();
		}

		public bool IsJammerOn()
		{
			// Index 1 is On, matching the order of itemsYesNo.
			return _itemJammerIsOn.GetSelectedItem() == 1;
		}

		public GisJammer getJammerPosition()
		{
			// Combines the three position rows with the current power row into one GisJammer
			// value.
			return new GisJammer(_itemJammerLatitude.GetDouble(),  _itemJammerLongitude.GetDouble(), _itemJammerAltitude.GetDouble(), _itemPower.GetDouble());
		}

		string GetJammerPosition()
		{
			// OnParamsChanged reads back tokens 0, 2 and 4 of this text, so the round trip relies
			// on the latitude and longitude strings each splitting into two space-separated
			// tokens.
			return _itemJammerLatitude.GetString() + " " + _itemJammerLongitude.GetString() + " " + _itemJammerAltitude.GetDouble()  + " m";
		}

		/// <summary>
		/// Copies the signal into the rows. The signal type comes first because it rebuilds the
		/// range rows and sets the satellite id limits; the layouts run before power is set so its
		/// row ceiling already matches the jammer state.
		/// </summary>
		void OnParamsChanged()
		{
			OnSignalTypeChanged(Signal.SignalType, false);
			_itemSignalType.Value = Signal.SignalType;

			foreach (PropGridItemEnumEx item in _itemsRanges)
			{
				var param = Signal.GetParameterAs<WelleVia.Utils.Parameters.ParamInteger>(item.StringId);
				item.SetSelectedItem(param.Value);
			}

			if (Signal.JammerPosition.Value.ToString() == JAMMER_NOT_SET)
			{
				_itemJammerIsOn.SetSelectedItem(0);
			}
			else
			{
				_itemJammerIsOn.SetSelectedItem(1);
				// If the stored text has fewer tokens, the missing rows keep their previous
				// values.
				var parts = Signal.JammerPosition.Value.ToString().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length>0)
					_itemJammerLatitude.Value = parts[0];
				if (parts.Length > 2)
					_itemJammerLongitude.Value = parts[2];
				if (parts.Length > 4)
					_itemJammerAltitude.Value = parts[4];
			}

			_itemMode.SetSelectedItem(Signal.Mode.Value);

			_itemSatId.Value = Signal.SatId.Value;
			_itemFreqOffset.Value = (double)Signal.FreqOffset.Value;
			_itemStartOffset.Value = Signal.StartOffset.Value;
			_itemEndOffset.Value = Signal.EndOffset.Value;
			_itemSweepTime.Value = Signal.SweepTime.Value;

			UpdateLayoutForMode();
			UpdateLayoutForJammer();
			UpdatePowerRanges();

			_itemPower.Value = Signal.Power.Value;
		}

		void UpdatePowerRanges()
		{
			// Updates the ceiling on both the parameter and the row, and clamps a value above the
			// new ceiling in both.
			Signal.Power.MaxValue = IsJammerOn() ? PowerMaxValue_JammerOn : PowerMaxValue_JammerOff;
			_itemPower.MaxValue = Signal.Power.MaxValue;
			if (Signal.Power.Value > Signal.Power.MaxValue)
			{
				_itemPower.Value = Signal.Power.Value = Signal.Power.MaxValue;
			}
		}

		/// <summary>
		/// For a recognised GNSS name, sets the satellite id PRN type and rebuilds the range rows;
		/// any other name leaves both untouched but is still stored as SignalType. The satellite id
		/// row then re-reads its limits and value from the parameter.
		/// </summary>
		void OnSignalTypeChanged(string newSignalType, bool initializeRanges)
		{
			string name = GsgUiTranslation.ScenSignInterSatId();
			string descr = GsgUiTranslation.ScenSignInterSatIdDescr();

			if (newSignalType.Equals(GnssDescription.GetName(GnssType.Gps)))
			{
				Signal.SatId.SetPrnType(GnssType.Gps);
				AddRangesForSignalType(GnssDescription.GetName(GnssType.Gps), initializeRanges);
			}
			else if (newSignalType.Equals(GnssDescription.GetName(GnssType.Glonass)))
			{
				Signal.SatId.SetPrnType(GnssType.Glonass);
				AddRangesForSignalType(GnssDescription.GetName(GnssType.Glonass), initializeRanges);
			}
			else if (newSignalType.Equals(GnssDescription.GetName(GnssType.Galileo)))
			{
				Signal.SatId.SetPrnType(GnssType.Galileo);
				AddRangesForSignalType(GnssDescription.GetName(GnssType.Galileo), initializeRanges);
			}
			else if (newSignalType.Equals(GnssDescription.GetName(GnssType.Beidou)))
			{
				Signal.SatId.SetPrnType(GnssType.Beidou);
				AddRangesForSignalType(GnssDescription.GetName(GnssType.Beidou), initializeRanges);
			}
			else if (newSignalType.Equals(GnssDescription.GetName(GnssType.Qzss)))
			{
				Signal.SatId.SetPrnType(GnssType.Qzss);
				AddRangesForSignalType(GnssDescription.GetName(GnssType.Qzss), initializeRanges);
			}
			else if (newSignalType.Equals(GnssDescription.GetName(GnssType.Irnss)))
			{
				Signal.SatId.SetPrnType(GnssType.Irnss);
				AddRangesForSignalType(GnssDescription.GetName(GnssType.Irnss), initializeRanges);
			}

			Signal.SignalType = newSignalType;

			_itemSatId.Name = name;
			_itemSatId.Description = descr;
			_itemSatId.MinValue = Signal.SatId.MinValue;
			_itemSatId.MaxValue = Signal.SatId.MaxValue;

			_itemSatId.Value = Signal.SatId.Value;
		}

		private void PrepareSaving()
		{
			// Runs before the signal is saved, so the stored values are validated and corrected
			// first.
			Signal.MakeValidationAndCorrection();
		}

		private void SavingDone()
		{
			// Reloads every row so corrections made during saving become visible, then notifies
			// listeners.
			OnParamsChanged();
			FireUpdateEvent();
		}
	}
}
