/*
 * Handles NAVBITS events and the table that links signal names to signal types per satellite
 * system. SignalTypeDescription pairs a system with its accepted names, the first of which serves
 * as the default, and the static helpers search that table by system and name. The event holds a
 * signal name, bounded integers, a hex string and three flags. ParseImpl reads them in order and
 * checks that the name is known for the event's satellite system, and ParametersToStringImpl
 * writes them back with the name in upper case. The same name can mean different signals on
 * different systems, so every lookup takes the system.
 */
using System.Collections.Generic;

namespace WelleVia.Editors.Events

{

/// <summary>
/// Names must hold at least one entry, because GetDefaultName reads index 0 and an empty array
/// would throw IndexOutOfRangeException.
/// </summary>
public class SignalTypeDescription
{
    public TalriTiaNmea.BaseTypes.GnssType Gnss;
    public string[] Names;

    public SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType gnss, params string[] names)
    {
        Gnss = gnss;
        Names = names;
    }

    public string GetDefaultName()
        => Names[0];
}

public class GsgEventNavBits : GsgEvent
{
    /// <summary>
    /// Names repeat across systems; for example, L5 appears under GPS, SBAS, QZSS and IRNSS
    /// entries. A new name should not repeat within one system, because DetectSignalType returns
    /// the first match it finds.
    /// </summary>
    public static readonly Dictionary<SignalType, SignalTypeDescription> SignalTypes = new Dictionary<SignalType, SignalTypeDescription>()
    {
        { SignalType.GpsL1CA, new SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType.Gps, "L1CA", "GPSL1CA") },
        { SignalType.GpsL1P, new SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType.Gps, "L1P", "GPSL1P", "L1PY", "GPSL1PY") },
        { SignalType.GpsL1CAP, new SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType.Gps, "L1CAP", "GPSL1CAP", "L1CAPY", "GPSL1CAPY") },
        { SignalType.GpsL1C, new SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType.Gps, "L1C", "GPSL1C") },

        { SignalType.GpsL2P, new SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType.Gps, "L2P", "L2PY", "GPSL2P", "GPSL2PY") },
        { SignalType.GpsL2C, new SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType.Gps, "L2C", "GPSL2C") },

        { SignalType.GpsL5, new SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType.Gps, "L5", "GPSL5") },

        { SignalType.SbasL1, new SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType.Sbas, "L1SBAS", "L1", "SBASL1") },
        { SignalType.SbasL5, new SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType.Sbas, "L5SBAS", "L5", "SBASL5") },

        { SignalType.GalileoE1, new SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType.Galileo, "E1", "GALE1") },

        { SignalType.GalileoE5a, new SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType.Galileo, "E5a", "GALE5a") },
        { SignalType.GalileoE5b, new SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType.Galileo, "E5b", "GALE5b") },

        { SignalType.GlonassL1, new SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType.Glonass, "L1", "GLOL1")},
        { SignalType.GlonassL2, new SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType.Glonass, "L2", "GLOL2")},

        { SignalType.BeidouB1, new SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType.Beidou, "B1", "BDSB1")},
        { SignalType.BeidouB2, new SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType.Beidou, "B2", "BDSB2")},

        { SignalType.BeidouB1C, new SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType.Beidou, "B1C", "BDSB1C")},
        { SignalType.BeidouB2a, new SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType.Beidou, "B2a", "BDSB2a")},
        { SignalType.BeidouB3, new SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType.Beidou, "B3", "BDSB3")},

        { SignalType.QzssL1CA, new SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType.Qzss, "L1CA", "QZSSL1", "QZSSL1CA", "L1")},
        { SignalType.QzssL1SAIF, new SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType.Qzss, "L1SAIF", "QZSSL1SAIF", "L1SBAS")},

        { SignalType.QzssL2C, new SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType.Qzss, "L2C", "QZSSL2C")},

        { SignalType.QzssL5, new SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType.Qzss, "L5", "QZSSL5")},

        { SignalType.IrnssL5, new SignalTypeDescription(TalriTiaNmea.BaseTypes.GnssType.Irnss, "L5", "IRNSSL5")},
    };

    /// <summary>
    /// Skips entries of other systems, then compares each name ignoring case. For example, ("l1",
    /// Glonass) gives GlonassL1, while ("L1", Gps) gives Unknown because no GPS entry lists plain
    /// L1.
    /// </summary>
    public static SignalType DetectSignalType(string signalTypeName, TalriTiaNmea.BaseTypes.GnssType gnss)
    {
        foreach (var kvp in SignalTypes)
        {
            if (kvp.Value.Gnss == gnss)
            {
                foreach (var name in kvp.Value.Names)
                {
                    if (string.Equals(name, signalTypeName, System.StringComparison.InvariantCultureIgnoreCase))
                        return kvp.Key;
                }
            }
        }

        return SignalType.Unknown;
    }

    /// <summary>
    /// Returns the first entry the dictionary enumerates for the system, or Unknown when the system
    /// has no entry.
    /// </summary>
    public static SignalType GetDefaultSignalType(TalriTiaNmea.BaseTypes.GnssType gnss)
    {
        foreach (var kvp in SignalTypes)
        {
            if (kvp.Value.Gnss == gnss)
                return kvp.Key;
        }

        return SignalType.Unknown;
    }

    /// <summary>
    /// For a system with no entry this looks up SignalType.Unknown, which is not a key in the
    /// table, so the indexer throws KeyNotFoundException.
    /// </summary>
    public static string GetDefaultSignalTypeName(TalriTiaNmea.BaseTypes.GnssType gnss)
        => SignalTypes[GetDefaultSignalType(gnss)].GetDefaultName();

    /// <summary>
    /// Uses the satellite system of the event's SatelliteId.
    /// </summary>
    public string GetDefaultSignalTypeName()
        => GetDefaultSignalTypeName(SatelliteId.Gnss);

    /// <summary>
    /// Recomputed on every read from the current name and satellite system. A null SatelliteId
    /// yields Unknown instead of a lookup.
    /// </summary>
    public SignalType SignalType
        => SatelliteId == null ? SignalType.Unknown : DetectSignalType(SignalTypeName.Value, SatelliteId.Gnss);

    GsgEventParamKeyword navBitsKeyword = new GsgEventParamKeyword("NAVBITS");
    public GsgEventParamString SignalTypeName = new GsgEventParamString();
    /// <summary>
    /// Each integer takes a default, minimum and maximum: SFID spans 0 to 37, PageID 0 to 25, and
    /// both bit positions 1 to 300.
    /// </summary>
    public GsgEventParamInteger SFID = new GsgEventParamInteger(0, 0, 37);
    public GsgEventParamInteger PageID = new GsgEventParamInteger(1, 0, 25);
    public GsgEventParamInteger StartBitPos = new GsgEventParamInteger(1, 1, 300);
    public GsgEventParamInteger EndBitPos = new GsgEventParamInteger(1, 1, 300);
    public GsgEventParamHexString HexString = new GsgEventParamHexString();
    public GsgEventParamBoolean Repeat = new GsgEventParamBoolean(false);
    public GsgEventParamBoolean CRCFlag = new GsgEventParamBoolean(false);
    public GsgEventParamBoolean PrintFlag = new GsgEventParamBoolean(false);

    /// <summary>
    /// Starts with the GPS default name taken from the table. SFID is then set to 1, although its
    /// parameter object was built with 0.
    /// </summary>
    public GsgEventNavBits() : base(GsgEventType.NavBits)
    {
        SignalTypeName.Set(GetDefaultSignalTypeName(TalriTiaNmea.BaseTypes.GnssType.Gps));
        SFID.Set(1);
        PageID.Set(1);
        StartBitPos.Set(1);
        EndBitPos.Set(1);
        HexString.Set("0");
        Repeat.Set(false);
        CRCFlag.Set(false);
        PrintFlag.Set(false);

        Set();
    }

    protected override bool ParseImpl(string[] parameters, int startIndex)
    {
        // Only satellite-id targets pass. Scenario and channel targets are rejected, matching the
        // capability overrides.
        if (IsScenarioTarget() || IsChannelTarget())
            return false;

        int index = startIndex;

        if (!navBitsKeyword.Parse(parameters, ref index))
            return false;

        if (!SignalTypeName.Parse(parameters, ref index))
            return false;

        // Checked straight after the name is read. A name valid only for another system, such as
        // E1 with a GPS satellite, fails the line, and a null SatelliteId fails it as well.
        if (SignalType == SignalType.Unknown)
            return false;

        // Each remaining Parse call advances index through ref, so the order of calls fixes the
        // field order on the line.
        if (!SFID.Parse(parameters, ref index))
            return false;

        if (!PageID.Parse(parameters, ref index))
            return false;

        if (!StartBitPos.Parse(parameters, ref index))
            return false;

        if (!EndBitPos.Parse(parameters, ref index))
            return false;

        if (!HexString.Parse(parameters, ref index))
            return false;

        if (!Repeat.Parse(parameters, ref index))
            return false;

        if (!CRCFlag.Parse(parameters, ref index))
            return false;

        // Only PrintFlag may be left out. Any token after it makes the line invalid.
        if (index < parameters.Length)
        {
            if (!PrintFlag.Parse(parameters, ref index))
                return false;

            if (index < parameters.Length)
                return false;
        }

        return true;
    }

    protected override string ParametersToStringImpl()
    {
        string str = string.Empty;

        // The name is written in upper case, so GALE5a becomes GALE5A. DetectSignalType ignores
        // case, so the written name still resolves to the same signal type.
        str += SignalTypeName.Value.ToUpper();
        str += ' ' + SFID.ToString();
        str += ' ' + PageID.ToString();
        str += ' ' + StartBitPos.ToString();
        str += ' ' + EndBitPos.ToString();
        str += ' ' + HexString.ToString();
        str += ' ' + Repeat.ToString();
        str += ' ' + CRCFlag.ToString();

        // PrintFlag is written only when true, so a false flag read from a line is omitted on
        // output. Parsing accepts a line without it.
        if (PrintFlag.Value)
            str += ' ' + PrintFlag.ToString();

        return str;
    }

    protected override void ClearImpl()
    {
        // Clears the keyword along with the signal name and every value and flag.
        navBitsKeyword.Clear();

        SignalTypeName.Clear();
        SFID.Clear();
        PageID.Clear();
        StartBitPos.Clear();
        EndBitPos.Clear();
        HexString.Clear();
        Repeat.Clear();
        CRCFlag.Clear();
        PrintFlag.Clear();
    }

    protected override GsgEvent CloneImpl()
    {
        // The fresh instance's constructor sets isOk. Each parameter is then replaced by a clone,
        // so the copy shares no parameter objects with this event.
        return new GsgEventNavBits()
        {
            navBitsKeyword = (GsgEventParamKeyword)navBitsKeyword.Clone(),

            SignalTypeName = (GsgEventParamString)SignalTypeName.Clone(),
            SFID = (GsgEventParamInteger)SFID.Clone(),
            PageID = (GsgEventParamInteger)PageID.Clone(),
            StartBitPos = (GsgEventParamInteger)StartBitPos.Clone(),
            EndBitPos = (GsgEventParamInteger)EndBitPos.Clone(),
            HexString = (GsgEventParamHexString)HexString.Clone(),
            Repeat = (GsgEventParamBoolean)Repeat.Clone(),
            CRCFlag = (GsgEventParamBoolean)CRCFlag.Clone(),
            PrintFlag = (GsgEventParamBoolean)PrintFlag.Clone()
        };
    }

    protected override string GetKeywordImpl() => navBitsKeyword.ToString();

    /// <summary>
    /// Satellite-id and SBAS-id targets are accepted. Scenario, channel, satellite-system and
    /// duplicate-satellite-id targets are not.
    /// </summary>
    public override bool IsScenarioTargetSupported() => false;
    public override bool IsChannelTargetSupported() => false;
    public override bool IsSatelliteIdTargetSupported() => true;
    public override bool IsSatelliteSystemTargetSupported() => false;
    public override bool IsDuplicateSatelliteIdSupported() => false;
    public override bool IsSbasSatelliteIdSupported() => true;

    public override void AcceptVisitor(IGsgEventVisitor visitor)
        => visitor.Visit(this);

    /// <summary>
    /// Marks the keyword as set and sets isOk without changing any parameter.
    /// </summary>
    public void Set()
    {
        navBitsKeyword.Set();
        isOk = true;
    }
}

}
