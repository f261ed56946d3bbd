using TalriTiaNmea.BaseTypes;

namespace WelleVia.Editors.Events
{
    /// <summary>
    /// Definition of a composed GSG event parameter that stores a satellite id (PRN).
    /// The paramter is written in the format keyword identifier,
    /// where keyword is always 'PRN'.
    /// For example, PRN G1.
    /// </summary>
    public class GsgEventParamSatelliteId : GsgEventParam
    {
        private GsgEventParamKeyword prnKeyword = new GsgEventParamKeyword("PRN");

        private SatelliteId satelliteId;

        /// <summary>
        /// Gets the current value.
        /// </summary>
        public SatelliteId Value { get { return (satelliteId); } }

        protected override bool ParseImpl(string[] parameters, ref int index)
        {
            var i = index;
            // On a missing token or an unparsable id the constructor call throws, and this is
            // turned into a false result.
            if (!prnKeyword.Parse(parameters, ref i)) return (false);
            try
            {
                // Identifier in one-letter form, e.g. "G1" in "PRN G1".
                satelliteId = new SatelliteId(parameters[i], SatelliteId.Format.OneLetter);
                // Index moves past the keyword and the id only on success.
                index = i + 1;
                return (true);
            }
            catch { return (false); }
        }

        protected override string ToStringImpl()
        {
            // Written as "prn" plus the id in the format SatelliteId.ToString gives.
            return (prnKeyword.ToString() + ' ' + satelliteId.ToString());
        }

        protected override void ClearImpl()
        {
            prnKeyword.Clear();
            satelliteId = null;
        }

        protected override GsgEventParam CloneImpl()
        {
            return new GsgEventParamSatelliteId()
            {
                prnKeyword = (GsgEventParamKeyword)prnKeyword.Clone(),
                satelliteId = (satelliteId is null) ? null : satelliteId
            };
        }

        public void Set(GnssType gnss, int prn, SatelliteId.InstanceType type = SatelliteId.InstanceType.Principal)
        {
            prnKeyword.Set();
            // Can throw for values the SatelliteId constructor rejects; Ok is set only after it
            // succeeds.
            satelliteId = new SatelliteId(gnss, prn, type);
            isOk = true;
        }
    }
}
