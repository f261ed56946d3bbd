using System;
using TalriTiaNmea.BaseTypes;

namespace WelleVia.Editors.Events
{
    //// GSG editor events
    //// represents one single line from .EMF file
    //// contains timestamp, type (and params) of the event, desired target
    //// can be manually constructed, using static create methods
    public abstract class GsgEvent : ICloneable
    {
        #region STATIC_MEMBERS

        public const double TimeDefault = 0;
        public const double TimeMin = 0;
        public const double TimeMax = 3600000;
        public const int TimePrecision = 1;
        #endregion  // STATIC_MEMBERS
        //// bool ok, ot least TIME and TARGET NUMBER
        //// without ok everything is garbage
        protected bool isOk;

        private GsgEventType type;

        private GsgEventParamDouble time = new GsgEventParamDouble(TimeDefault, TimeMin, TimeMax, TimePrecision);

        private GsgEventParamTarget target = new GsgEventParamTarget();

        public bool Ok { get { return isOk; } }

        public GsgEventType Type { get { return type; } }

        /// <summary>
        /// The value is set through the parameter, which carries the 0..3600000 range and
        /// one-decimal precision.
        /// </summary>
        public double Time { get { return time.Value; } set { time.Set(value); } }

        public string TimeString { get { return time.ToString(); } }

        public string ChannelNumberString { get { return target.ChannelNumberString; } }

        public GsgEventTargetType TargetType { get { return target.Type; } }

        //// create event from a specific type
        //// type considered valid input
        public GsgEvent(GsgEventType type)
        {
            this.type = type;
            // Every event starts out with the default time and a GPS PRN 1 satellite target.
            time.Set(TimeDefault);
            //// default time, default target
            SetDefaultSatelliteIdTarget();
        }

        #region TARGET_SET_METHODS

        //// can return MODE in .GSG file, to change target type to SCENARIO
        public void SetScenarioTarget()
        {
            target.SetScenario();
        }

        public bool IsScenarioTarget()
        {
            return target.IsScenario();
        }

        //// can return MODE in .GSG file, to change target type to CHANNEL
        public void SetChannelTarget(int channelNumber)
        {
            target.SetChannel(channelNumber);
        }

        public void SetDefaultChannelTarget()
        {
            SetChannelTarget(1);
        }

        public bool IsChannelTarget()
        {
            return target.IsChannel();
        }

        //// default target, the most prefered
        //// can return SATID in .GSG file, to change target type to SATID
        public void SetSatelliteIdTarget(GnssType gnss, int prn, SatelliteId.InstanceType type = SatelliteId.InstanceType.Principal)
        {
            target.SetSatelliteId(gnss, prn, type);
        }

        public void SetDefaultSatelliteIdTarget()
        {
            SetSatelliteIdTarget(GnssType.Gps, 1,
                IsDuplicateSatelliteIdSupported() ? SatelliteId.InstanceType.Duplicate : SatelliteId.InstanceType.Principal);
        }

        public bool IsSatelliteIdTarget()
        {
            return target.IsSatelliteId();
        }

        //// can return SATSYS in .GSG file, to change target type to SATSYS
        public void SetSatelliteSystemTarget(GnssType gnss)
        {
            target.SetSatelliteSystem(gnss);
        }

        public bool IsSatelliteSystemTarget()
        {
            return target.IsSatelliteSystem();
        }

        #endregion  // TARGET_SET_METHODS

        #region TARGET_GET_METHODS

        public SatelliteId SatelliteId
        {
            get { return target.SatelliteId; }
        }

        public int ChannelNumber
        {
            get { return target.ChannelNumber; }
        }

        public GnssType SatelliteSystem
        {
            get { return target.SatelliteSystem; }
        }

        #endregion  // TARGET_GET_METHODS

        //// target should check, if event is valid
        //// if event family is not supported with this target
        //// if event family uses target which is not supported in this editor (aka SATID & SBAS or CHANNEL & DUPLICATE, GLONASS etc)
        private bool CheckIfValidTarget()
        {
            //// CHECK TARGET CONSISTENCY WITH SYSTEM
            if (target.IsSatelliteId())
            {
                //// check, if given event family supports this target
                //// those are specification dependant things
                if (!IsSatelliteIdTargetSupported())
                    return false;

                //// check, if given event family workds with this special satellite id
                //// those are specification independant things
                if (target.SatelliteId.IsDuplicate() && !IsDuplicateSatelliteIdSupported())
                    return false;
                if (target.SatelliteId.Gnss == GnssType.Sbas && !IsSbasSatelliteIdSupported())
                    return false;
            }
            if (target.IsChannel() && !IsChannelTargetSupported())
                return false;
            if (target.IsScenario() && !IsScenarioTargetSupported())
                return false;
            if (target.IsSatelliteSystem() && !IsSatelliteSystemTargetSupported())
                return false;
            return true;
        }

        //// parsing event from a line, clear event before parsing
        //// if output is false, event may be ok from time to time
        //// however check isOk method as well
        public bool Parse(string line)
        {
            // Clears state first, so a failed parse never leaves values from an earlier line.
            Clear();
            string[] parameters = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            // The three fields required are time, target and keyword; event-specific parameters
            // may follow.
            if (parameters.Length < 3)
            {
                return false;
            }
            int index = 0;

            // try read time of event
            if (!time.Parse(parameters, ref index))
            {
                return false;
            }

            // try read event target
            if (!target.Parse(parameters, ref index))
            {
                return false;
            }

            // check everything possible, except EVENT TYPE SPECIFIC read
            if (!CheckIfValidTarget())
                return false;

            // try read event type specific
            isOk = ParseImpl(parameters, index);
            return isOk;
        }

        //// print event to a string, useful for storing GSG events to a file
        //// if event not ok, returns only an empty line
        public override string ToString()
        {
            // A line that is not ok prints empty, so saving drops it rather than writing a broken
            // line.
            if (isOk)
                return time.ToString() + ' '
                    + target.ToString() + ' '
                    + GetKeyword() + ' '
                    + GetParametersString();
            else
                return string.Empty;
        }

        public string GetKeyword()
        {
            return GetKeywordImpl();
        }

        public string GetParametersString()
        {
            return ParametersToStringImpl();
        }

        #region EVENT_ABSTRACTION_METHODS

        protected abstract bool ParseImpl(string[] parameters, int startIndex);

        protected abstract string ParametersToStringImpl();

        protected abstract void ClearImpl();

        protected abstract GsgEvent CloneImpl();

        protected abstract string GetKeywordImpl();

        #endregion  // EVENT_ABSTRACTION_METHODS

        //// track with target, which is not supported, event is not ok anymore
        //// but its keywords, and time variable are still valid
        public void Clear()
        {
            isOk = false;
            time.Clear();
            target.Clear();
            // Subclasses reset their own parameters; Parse counts on this before reading new
            // values.
            ClearImpl();
        }

        #region EVENT_FEATURES_METHODS

        public abstract bool IsScenarioTargetSupported();

        public abstract bool IsChannelTargetSupported();

        public abstract bool IsSatelliteIdTargetSupported();

        public abstract bool IsSatelliteSystemTargetSupported();

        public abstract bool IsDuplicateSatelliteIdSupported();

        public abstract bool IsSbasSatelliteIdSupported();

        #endregion  // EVENT_FEATURES_METHODS
        //// clone
        object ICloneable.Clone()
        {
            return Clone();
        }

        public GsgEvent Clone()
        {
            // CloneImpl builds the derived part; the base time and target are then copied over the
            // ones its constructor set.
            GsgEvent clone = CloneImpl();
            clone.isOk = isOk;
            clone.time = (GsgEventParamDouble)this.time.Clone();
            clone.target = (GsgEventParamTarget)this.target.Clone();
            return clone;
        }

        public abstract void AcceptVisitor(IGsgEventVisitor visitor);
    }

    //// derivate from GSG event class
    //// create it with the constructor
    //// print it to file
    //// parse it from line

    public class GsgEventAbsPower : GsgEvent
    {
        #region STATIC_MEMBERS
        public const double AbsPowerMin = -1000;
        public const double AbsPowerMax = 1000;
        public const double AbsPowerDefault = 0;
        public const int AbsPowerPrecision = 1;
        private const bool DontAdjustNoiseDefault = false;
        public const AbsPowerType AbsPowerTypeDefault = AbsPowerType.Off;
        #endregion  // STATIC_MEMBERS

        #region READONLY_PROPERTIES

        /// <summary>
        /// Derived from the keyword flags: ON alone is On, OFF alone is Off, anything else is a
        /// numeric value.
        /// </summary>
        public AbsPowerType AbsPowerType
        {
            get
            {
                if (onKeyword.Ok && !offKeyword.Ok)
                {
                    return AbsPowerType.On;
                }
                else if (!onKeyword.Ok && offKeyword.Ok)
                {
                    return AbsPowerType.Off;
                }
                else
                {
                    return AbsPowerType.Value;
                }
            }
        }

        #endregion  // READONLY_PROPERTIES

        //// event family specific parameters
        private GsgEventParamKeyword absPowerKeyword = new GsgEventParamKeyword("ABSPOWER");

        private GsgEventParamKeyword onKeyword = new GsgEventParamKeyword("ON");

        private GsgEventParamKeyword offKeyword = new GsgEventParamKeyword("OFF");

        public GsgEventParamDouble AbsPower = new GsgEventParamDouble(AbsPowerDefault, AbsPowerMin, AbsPowerMax, AbsPowerPrecision);

        public GsgEventParamBoolean OptionalDontAdjustNoisePower = new GsgEventParamBoolean(DontAdjustNoiseDefault);

        public GsgEventAbsPower()
            : base(GsgEventType.AbsPower)
        {
            Set(AbsPowerDefault, AbsPowerType.Off, DontAdjustNoiseDefault);
        }

        protected override bool ParseImpl(string[] parameters, int startIndex)
        {
            int index = startIndex;
            if (!absPowerKeyword.Parse(parameters, ref index))
            {
                return false;
            }
            bool valueRead = false;

            //// on keyword
            if (onKeyword.Parse(parameters, ref index))
            {
                valueRead = true;
            }
            //// off keyword
            else if (offKeyword.Parse(parameters, ref index))
            {
                valueRead = true;
            }
            //// even family specific double argument
            else if (AbsPower.Parse(parameters, ref index))
            {
                valueRead = true;
            }

            if (!valueRead)
            {
                return false;
            }

            //// optional arguments
            if (index < parameters.Length)
            {
                if (!OptionalDontAdjustNoisePower.Parse(parameters, ref index))
                    return false;
            }

            //// end of everything, check if all parameters are used
            if (index < parameters.Length)
            {
                return false;
            }
            return true;
        }

        protected override string ParametersToStringImpl()
        {
            string output = string.Empty;
            switch (AbsPowerType)
            {
                case AbsPowerType.On:
                    output += onKeyword.ToString();
                    break;
                case AbsPowerType.Off:
                    output += offKeyword.ToString();
                    break;
                case AbsPowerType.Value:
                    output += AbsPower.ToString();
                    break;
            }
            // The flag is printed only when set; a parsed 0 is dropped, which reads back the same
            // as the default.
            if (OptionalDontAdjustNoisePower.Ok && OptionalDontAdjustNoisePower.Value)
            {
                output += ' ';
                output += OptionalDontAdjustNoisePower.Value ? '1' : '0';
            }
            return output;
        }

        protected override void ClearImpl()
        {
            absPowerKeyword.Clear();
            onKeyword.Clear();
            offKeyword.Clear();
            AbsPower.Clear();
            OptionalDontAdjustNoisePower.Clear();
        }

        protected override GsgEvent CloneImpl()
        {
            // Built through the default constructor, so its fields are set to defaults first and
            // then replaced by the copies.
            return new GsgEventAbsPower()
            {
                absPowerKeyword = (GsgEventParamKeyword)absPowerKeyword.Clone(),
                onKeyword = (GsgEventParamKeyword)onKeyword.Clone(),
                offKeyword = (GsgEventParamKeyword)offKeyword.Clone(),
                AbsPower = (GsgEventParamDouble)AbsPower.Clone(),
                OptionalDontAdjustNoisePower = (GsgEventParamBoolean)OptionalDontAdjustNoisePower.Clone()
            };
        }

        protected override string GetKeywordImpl()
        {
            return absPowerKeyword.ToString();
        }

        #region EVENT_FEATURES_METHODS

        //// ABSPOWER {double | ON | OFF} {0|1}
        public override bool IsScenarioTargetSupported()
        {
            return true;
        }

        public override bool IsChannelTargetSupported()
        {
            return true;
        }

        public override bool IsSatelliteIdTargetSupported()
        {
            return true;
        }

        public override bool IsSatelliteSystemTargetSupported()
        {
            return true;
        }

        public override bool IsDuplicateSatelliteIdSupported()
        {
            return false;
        }
        //// sbas is allowed
        public override bool IsSbasSatelliteIdSupported()
        {
            return true;
        }
        #endregion  // EVENT_FEATURES_METHODS

        public override void AcceptVisitor(IGsgEventVisitor visitor)
        {
            visitor.Visit(this);
        }

        public void Set(double value, AbsPowerType absPowerType, bool dontAdjustNoise)
        {
            // The value is always stored, even for On or Off; printing ignores it unless neither
            // keyword is set.
            AbsPower.Set(value);
            absPowerKeyword.Set();
            if (absPowerType == AbsPowerType.On)
            {
                onKeyword.Set();
            }
            else
            {
                onKeyword.Clear();
            }

            if (absPowerType == AbsPowerType.Off)
            {
                offKeyword.Set();
            }
            else
            {
                offKeyword.Clear();
            }

            OptionalDontAdjustNoisePower.Set(dontAdjustNoise);
            // Set marks the event ok without checking the target, so events built in code bypass
            // CheckIfValidTarget.
            isOk = true;
        }
    }

    //// DELETE
    //// special event, just to remove the previous data
    public class GsgEventDelete : GsgEvent
    {
        #region STATIC_MEMBERS
        public const int InstanceDefault = 1;
        public const int InstanceMin = InstanceDefault;
        public const int InstanceMax = 8;
        #endregion  // STATIC_MEMBERS

        private GsgEventParamKeyword deleteKeyword = new GsgEventParamKeyword("DELETE");

        public GsgEventParamInteger OptionalInstance = new GsgEventParamInteger(InstanceDefault, InstanceMin, InstanceMax);

        public GsgEventDelete()
            : base(GsgEventType.Delete)
        {
            Set(InstanceDefault, false);
        }

        protected override bool ParseImpl(string[] parameters, int startIndex)
        {
            // Scenario targets are rejected here and again by CheckIfValidTarget.
            if (IsScenarioTarget())
                return false;
            int index = startIndex;
            if (!deleteKeyword.Parse(parameters, ref index))
            {
                return false;
            }

            //// optional arguments
            if (index < parameters.Length)
            {
                if (!OptionalInstance.Parse(parameters, ref index))
                {
                    return false;
                }

                //// end of everything, check if all parameters are used
                if (index < parameters.Length)
                {
                    return false;
                }
            }

            return true;
        }

        protected override string ParametersToStringImpl()
        {
            string output = string.Empty;
            if (OptionalInstance.Ok)
            {
                output += OptionalInstance.ToString();
            }

            return output;
        }

        protected override void ClearImpl()
        {
            deleteKeyword.Clear();
            OptionalInstance.Clear();
        }

        protected override GsgEvent CloneImpl()
        {
            return new GsgEventDelete()
            {
                deleteKeyword = (GsgEventParamKeyword)deleteKeyword.Clone(),
                OptionalInstance = (GsgEventParamInteger)OptionalInstance.Clone()
            };
        }

        protected override string GetKeywordImpl()
        {
            return deleteKeyword.ToString();
        }

        #region EVENT_FEATURES_METHODS

        //// DELETE should never go to scenario
        public override bool IsScenarioTargetSupported()
        {
            return false;
        }

        public override bool IsChannelTargetSupported()
        {
            return true;
        }

        public override bool IsSatelliteIdTargetSupported()
        {
            return true;
        }

        public override bool IsSatelliteSystemTargetSupported()
        {
            return false;
        }

        public override bool IsDuplicateSatelliteIdSupported()
        {
            return true;
        }

        public override bool IsSbasSatelliteIdSupported()
        {
            return false;
        }
        #endregion  // EVENT_FEATURES_METHODS

        public override void AcceptVisitor(IGsgEventVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// With isInstanceUsed false the instance is cleared, and the printed line ends with the
        /// keyword.
        /// </summary>
        public void Set(int instance, bool isInstanceUsed)
        {
            deleteKeyword.Set();
            if (isInstanceUsed)
                OptionalInstance.Set(instance);
            else
                OptionalInstance.Clear();
            isOk = true;
        }
    }
}
