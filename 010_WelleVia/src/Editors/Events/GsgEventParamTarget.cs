using System;
using TalriTiaNmea.BaseTypes;

namespace WelleVia.Editors.Events
{
    /// <summary>
    /// Definition of a composed GSG event parameter that stores a target.
    /// A target is either scenario, channel, satellite id or a satellite
    /// system/constellation.
    /// Objects of this class express always exactly one of the four possible
    /// target types.
    /// </summary>
    public class GsgEventParamTarget : GsgEventParam
    {
        public const string KeywordScenario = "SCENARIO";

        private GsgEventParamSatelliteId satelliteId = new GsgEventParamSatelliteId();

        private GsgEventParamChannel channel = new GsgEventParamChannel();

        private GsgEventParamKeyword scenario = new GsgEventParamKeyword(KeywordScenario);

        private GsgEventParamSatelliteSystem satelliteSystem = new GsgEventParamSatelliteSystem();

        /// <summary>
        /// Gets the current target type.
        /// </summary>
        public GsgEventTargetType Type
        {
            // The first set member in this order wins: satellite id, channel, scenario, system.
            get
            {
                if (satelliteId.Ok) return (GsgEventTargetType.SatelliteId);
                if (channel.Ok) return (GsgEventTargetType.Channel);
                if (scenario.Ok) return (GsgEventTargetType.Scenario);
                if (satelliteSystem.Ok) return (GsgEventTargetType.SatelliteSystem);
                return (GsgEventTargetType.Unknown);
            }
        }

        /// <summary>
        /// Determines wheter the target is referencing a scenario.
        /// </summary>
        /// <returns>True if true, false if it is referencing something else.</returns>
        public bool IsScenario()
        {
            return (Type == GsgEventTargetType.Scenario);
        }

        /// <summary>
        /// Determines wheter the target is referencing a channel.
        /// </summary>
        /// <returns>True if true, false if it is referencing something else.</returns>
        public bool IsChannel()
        {
            return (Type == GsgEventTargetType.Channel);
        }

        /// <summary>
        /// Determines wheter the target is referencing a satellite id (PRN).
        /// </summary>
        /// <returns>True if true, false if it is referencing something else.</returns>
        public bool IsSatelliteId()
        {
            return (Type == GsgEventTargetType.SatelliteId);
        }

        /// <summary>
        /// Determines wheter the target is referencing a satellite system/constellation.
        /// </summary>
        /// <returns>True if true, false if it is referencing something else.</returns>
        public bool IsSatelliteSystem()
        {
            return (Type == GsgEventTargetType.SatelliteSystem);
        }

        

        /// <summary>
        /// Returns the satellite id or null if this is not a satellite id target.
        /// </summary>
        public SatelliteId SatelliteId
        {
            get
            {
                if (!satelliteId.Ok) return (null);
                return (satelliteId.Value);
            }
        }

        /// <summary>
        /// Returns the channel number or -1 if this is not a channel target.
        /// </summary>
        public int ChannelNumber
        {
            get
            {
                if (!channel.Ok)
                    return (-1);

                // Number returns a copy, so reading it does not alter the stored channel.
                return (channel.Number.Value);
            }
        }

        /// <summary>
        /// Returns the channel number as string or empty string if this is not a channel target.
        /// </summary>
        public string ChannelNumberString
        {
            get
            {
                if (!channel.Ok)
                    return (string.Empty);

                return (channel.Number.ToString());
            }
        }

        /// <summary>
        /// Returns the satellite system or unknown if this is not a satellite system
        /// target.
        /// </summary>
        public GnssType SatelliteSystem
        {
            get
            {
                if (!satelliteSystem.Ok) return (GnssType.Unknown);
                return (satelliteSystem.Value);
            }
        }

        protected override bool ParseImpl(string[] parameters, ref int index)
        {
            // Tried in the same order as Type; each sub-parser clears itself on failure, so after
            // success at most one member is set.
            if (satelliteId.Parse(parameters, ref index))
                return (true);

            // The index is unchanged by a failed attempt, so each alternative starts at the same
            // token.
            if (channel.Parse(parameters, ref index))
                return (true);

            // The bare keyword "SCENARIO" with no further token.
            if (scenario.Parse(parameters, ref index))
                return (true);

            if (satelliteSystem.Parse(parameters, ref index))
                return (true);

            return (false);
        }

        protected override string ToStringImpl()
        {
            // Same order as Type, so output matches the reported target kind.
            if (satelliteId.Ok) return (satelliteId.ToString());
            if (channel.Ok) return (channel.ToString());
            if (scenario.Ok) return (scenario.ToString());
            if (satelliteSystem.Ok) return (satelliteSystem.ToString());
            return (string.Empty);
        }

        protected override void ClearImpl()
        {
            satelliteId.Clear();
            channel.Clear();
            scenario.Clear();
            satelliteSystem.Clear();
        }

        protected override GsgEventParam CloneImpl()
        {
            return new GsgEventParamTarget()
            {
                satelliteId = (GsgEventParamSatelliteId)satelliteId.Clone(),
                channel = (GsgEventParamChannel)channel.Clone(),
                scenario = (GsgEventParamKeyword)scenario.Clone(),
                satelliteSystem = (GsgEventParamSatelliteSystem)satelliteSystem.Clone()
            };
        }

        /// <summary>
        /// Clears the other three members first to keep exactly one target set.
        /// </summary>
        public void SetScenario()
        {
            satelliteId.Clear();
            satelliteSystem.Clear();
            channel.Clear();
            scenario.Set();
            isOk = true;
        }

        public void SetChannel(int channelNumber)
        {
            satelliteId.Clear();
            satelliteSystem.Clear();
            scenario.Clear();
            // An out-of-range channel becomes channel 1 without an error.
            channel.Set(channelNumber);
            isOk = true;
        }

        public void SetSatelliteId(GnssType gnss, int prn, SatelliteId.InstanceType type = SatelliteId.InstanceType.Principal)
        {
            channel.Clear();
            scenario.Clear();
            satelliteSystem.Clear();
            // Other members are cleared before Set; if Set throws, the target is left with no
            // member set.
            satelliteId.Set(gnss, prn, type);
            isOk = true;
        }

        public void SetSatelliteSystem(GnssType gnss)
        {
            channel.Clear();
            scenario.Clear();
            satelliteId.Clear();
            satelliteSystem.Set(gnss);
            isOk = true;
        }
    }
}
