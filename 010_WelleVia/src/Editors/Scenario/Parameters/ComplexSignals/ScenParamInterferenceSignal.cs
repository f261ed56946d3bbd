/*
 * Holds the settings of one interference signal: a 0/1 flag for each band of each constellation,
 * plus mode, satellite, power, frequency offset, jammer position and sweep values.
 * MakeValidationAndCorrection does two jobs. It first turns a legacy SignalType entry into a band
 * flag and a mode. It then keeps only flags that belong to one constellation and makes sure at
 * least one flag is set. Handlers attached in the constructor call it: before loading, every flag
 * is cleared; after loading, SignalType is emptied and validation runs; before saving, validation
 * runs again.
 */
using System;
using System.Collections.Generic;
using WelleVia.Translation;
using WelleVia.Utils.Parameters;
using WelleVia.Editors.Scenario.Parameters;
using TalriTiaNmea.BaseTypes;

namespace WelleVia.Editors.Scenario.Parameters.ComplexSignals
{
	public class ScenParamInterferenceSignal : ScenParamComplexSignal
	{
		/// <summary>
		/// Keys are constellation names from GnssDescription.GetName. Each RangeId is also the name
		/// of its flag parameter, and the first Range of a key is the band switched on when no flag
		/// is set.
		/// </summary>
		public static readonly Dictionary<string, Range[]> rangesDictionary = new Dictionary<string, Range[]>
		{
			{
				GnssDescription.GetName(GnssType.Gps),
				new Range[]
				{
					new Range ("GPSL1CA", GnssTranslation.GPSL1CA()),
					new Range ("GPSL1P", GnssTranslation.GPSL1P()),
					new Range ("GPSL1C", GnssTranslation.GPSL1C()),
					new Range ("GPSL2C", GnssTranslation.GPSL2C()),
					new Range ("GPSL2P", GnssTranslation.GPSL2P()),
					new Range ("GPSL5", GnssTranslation.GPSL5()),
					new Range ("GPSPY", GnssTranslation.GPSPY())
				}
			},
			{
				GnssDescription.GetName(GnssType.Glonass),
				new Range[]
				{
					new Range ("GLOL1", GnssTranslation.GLONASSL1()),
					new Range ("GLOL2", GnssTranslation.GLONASSL2())
				}
			},
			{
				GnssDescription.GetName(GnssType.Galileo),
				new Range[]
				{
					new Range ("GALE1", GnssTranslation.GALILEOE1()),
					new Range ("GALE5a", GnssTranslation.GALILEOE5a()),
					new Range ("GALE5b", GnssTranslation.GALILEOE5b()),
					new Range ("GALE6", GnssTranslation.GALILEOE6())
				}
			},
			{
				GnssDescription.GetName(GnssType.Beidou),
				new Range[]
				{
					new Range ("BDSB1", GnssTranslation.BEIDOUB1()),
					new Range ("BDSB2", GnssTranslation.BEIDOUB2()),
					new Range ("BDSB1C", GnssTranslation.BEIDOUB1C()),
					new Range ("BDSB2a", GnssTranslation.BEIDOUB2a()),
					new Range ("BDSB3", GnssTranslation.BEIDOUB3())
				}
			},
			{
				GnssDescription.GetName(GnssType.Qzss),
				new Range[]
				{
					new Range ("QZSSL1CA", GnssTranslation.QZSSL1CA()),
					new Range ("QZSSL2C", GnssTranslation.QZSSL2C()),
					new Range ("QZSSL5", GnssTranslation.QZSSL5())
				}
			},
			{
				GnssDescription.GetName(GnssType.Irnss),
				new Range[]
				{
					new Range ("IRNSSL5", GnssTranslation.IRNSSL5())
				}
			}
		};
		public string SignalType { get; set; }
		public ParamSatPrn SatId { get; private set; }
		public ParamInteger Mode { get; private set; }
		public ParamString JammerPosition { get; private set; }
		public ParamInteger Power { get; private set; }
		public ParamInteger FreqOffset { get; private set; }
		public ParamDouble StartOffset { get; private set; }
		public ParamDouble EndOffset { get; private set; }
		public ParamDouble SweepTime { get; private set; }
		public ParamString OldSignalType { get; set; }

		/// <summary>
		/// Flags are filled in the same key and range order as the dictionary. When SignalType is
		/// empty, the first set flag in this order decides the constellation.
		/// </summary>
		protected readonly List<ParamInteger> rangesParams = new List<ParamInteger>();
		public List<ParamInteger> Signals = new List<ParamInteger>();

		public ScenParamInterferenceSignal()
			: base()
		{
			OnPrepareUnserialize += PrepareUnserialize;
			OnUnserializeDone += UnserializeDone;
			OnPrepareSaving += PrepareSaving;
			OnSavingDone += SavingDone;

			SignalType = GnssDescription.GetName(GnssType.Gps);

			ParamInteger boolean;
			foreach (var key in rangesDictionary.Keys)
			{
				foreach (var range in rangesDictionary[key])
				{
					// One optional 0/1 flag per band, named by its RangeId and starting at 0.
					boolean = new ScenParamInteger(range.RangeId, 0, 1, 0);
					rangesParams.Add(boolean);
					AddOptional(boolean);
				}
			}

			// GPS L1 C/A is on by default. It is looked up by the literal id, so renaming that
			// Range breaks this line.
			ParamInteger signalModeSelector = GetParameterAs<ParamInteger>("GPSL1CA");
			signalModeSelector.Value = 1;

			// Optional legacy key "SignalType". An empty value means it was absent.
			OldSignalType = new ScenParamString("SignalType", string.Empty);
			AddOptional(OldSignalType);

			Mode = new ScenParamInteger("mode", 0, 4, 0);
			Add(Mode);

			SatId = new ScenParamSatPrn("SatId");
			Add(SatId);

			Power = new ScenParamInteger("Power", -160, 60);
			Add(Power);

			FreqOffset = new ScenParamInteger("FreqOffset", -9999, 9999, 0);
			Add(FreqOffset);

			JammerPosition = new ScenParamString("JammerPosition", "Not set");
			Add(JammerPosition);

			// Min and max are in stored units. With a divide of 1000000, the text range is -40 to
			// 40, and text "2.5" is stored as 2500000.
			StartOffset = new ScenParamDouble("StartOffset", -40000.0 * 1000, +40000.0 * 1000, 0, 1000000);
			Add(StartOffset);
			EndOffset = new ScenParamDouble("EndOffset", -40000.0 * 1000, +40000.0 * 1000, 0, 1000000);
			Add(EndOffset);
			// Divide is 1, so the text and stored values match; the range is 4 to 20.
			SweepTime = new ScenParamDouble("SweepTime", 4, 20, 4);
			Add(SweepTime);
		}

		/// <summary>
		/// Returns the constellation key whose ranges contain the id, comparing case-sensitively.
		/// Returns an empty string if no range has that id.
		/// </summary>
		public static string DetectSignalType(string signal)
		{
			foreach (var key in rangesDictionary.Keys)
			{
				foreach (var range in rangesDictionary[key])
				{
					if (range.RangeId == signal)
						return key;
				}
			}

			return string.Empty;
		}

		public void MakeValidationAndCorrection()
		{
			if (OldSignalType.Value != string.Empty)
			{
				// Case-insensitive match. The CARRIER variants differ only in setting Mode to 1
				// instead of 0. Any other value is cleared without setting any flag.
				switch (OldSignalType.Value.ToUpper())
				{
				case "GPS":
					{
						ParamInteger signalModeSelector = GetParameterAs<ParamInteger>("GPSL1CA");
						signalModeSelector.Value = 1;
						Mode.Value = 0;
						SignalType = GnssDescription.GetName(GnssType.Gps);
						break;
					}
				case "GPS CARRIER":
					{
						ParamInteger signalModeSelector = GetParameterAs<ParamInteger>("GPSL1CA");
						signalModeSelector.Value = 1;
						Mode.Value = 1;
						SignalType = GnssDescription.GetName(GnssType.Gps);
						break;
					}
				case "GLONASS":
					{
						ParamInteger signalModeSelector = GetParameterAs<ParamInteger>("GLOL1");
						signalModeSelector.Value = 1;
						Mode.Value = 0;
						SignalType = GnssDescription.GetName(GnssType.Glonass);
						break;
					}
				case "GLONASS CARRIER":
					{
						ParamInteger signalModeSelector = GetParameterAs<ParamInteger>("GLOL1");
						signalModeSelector.Value = 1;
						Mode.Value = 1;
						SignalType = GnssDescription.GetName(GnssType.Glonass);
						break;
					}
				}
				// Cleared so the conversion runs once and the legacy key is not written back.
				OldSignalType.Value = string.Empty;
			}

			int activeSignalsCount = 0;
			string _tmpSignalType;
			foreach (var param in rangesParams)
			{
				if (param.Value != 0)
				{
					_tmpSignalType = DetectSignalType(param.Name);
					// With SignalType empty, the first set flag picks the constellation. Later
					// flags from another constellation are reset; for example, with SignalType
					// GPS, a set GALE1 flag goes to 0.
					if (string.IsNullOrEmpty(SignalType))
						SignalType = _tmpSignalType;
					else
					if (_tmpSignalType != SignalType)
						param.Value = 0;
				}

				// Counted after the possible reset, so only flags that survive are counted.
				if (param.Value != 0)
					activeSignalsCount++;
			}

			if (activeSignalsCount == 0)
			{
				if (string.IsNullOrEmpty(SignalType))
					SignalType = GnssDescription.GetName(GnssType.Gps);

				// SignalType must be a dictionary key here, because the indexer needs it. For
				// Glonass this switches on GLOL1.
				ParamInteger signalModeSelector = GetParameterAs<ParamInteger>(rangesDictionary[SignalType][0].RangeId);
				signalModeSelector.Value = 1;
			}
		}

		public void ResetRanges()
		{
			foreach (var param in rangesParams)
			{
				param.Value = 0;
			}
		}

		private void PrepareUnserialize()
		{
			// Clears the constructor's GPSL1CA default, so only flags present in the loaded text
			// end up set.
			ResetRanges();
		}

		private void UnserializeDone()
		{
			// Emptied so the loaded flags, not the GPS default, choose the constellation.
			SignalType = string.Empty;
			MakeValidationAndCorrection();
		}

		private void PrepareSerialize()
		{
		}

		private void PrepareSaving()
		{
			MakeValidationAndCorrection();
		}

		private void SavingDone()
		{
		}

		/// <summary>
		/// Pairs a band id, used both as the parameter name and as the lookup key, with its
		/// translated label.
		/// </summary>
		public class Range
		{
			public string RangeId { get; private set; }
			public string RangeLabel { get; private set; }

			public Range(string rangeId, string rangeLabel)
			{
				RangeId = rangeId;
				RangeLabel = rangeLabel;
			}
		}
	}

}
