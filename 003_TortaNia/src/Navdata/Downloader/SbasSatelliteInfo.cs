/*
 * Static catalogue of SBAS satellites, each with its system, longitude, PRN, a downloadability
 * flag and an optional code. Lookups return read-only collections: either the whole shared table,
 * or a filtered copy per system. The per-system shortcuts all go through the same filter.
 */
using TalriTiaAppUtilities.Converters;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace TortaNia.Navdata.Downloader
{
  public class SbasSatelliteInfo
  {
    /// <summary>
    /// Twelve entries: three EGNOS, four WAAS, two MSAS and three GAGAN. Only the WAAS entries
    /// carry a code, and only the GAGAN entries are marked MessageFileNotSupported. All others take
    /// the defaults: downloadable with an empty code.
    /// </summary>
    private static readonly List<SbasSatelliteInfo> supportedSbasSatellites = new List<SbasSatelliteInfo>()
    {
      new SbasSatelliteInfo(SbasSatelliteInfo.SbasSystem.Egnos, -15.5, 120),
      new SbasSatelliteInfo(SbasSatelliteInfo.SbasSystem.Egnos, 31.5, 123),
      new SbasSatelliteInfo(SbasSatelliteInfo.SbasSystem.Egnos, 5.0, 136),
      new SbasSatelliteInfo(SbasSatelliteInfo.SbasSystem.Waas, -117.0, 131, SbasSatelliteInfo.Downloadability.MessageFileCanBeDownloaded, "00b7"),
      new SbasSatelliteInfo(SbasSatelliteInfo.SbasSystem.Waas, -129.0, 133, SbasSatelliteInfo.Downloadability.MessageFileCanBeDownloaded, "00b6"),
      new SbasSatelliteInfo(SbasSatelliteInfo.SbasSystem.Waas, -133.0, 135, SbasSatelliteInfo.Downloadability.MessageFileCanBeDownloaded, "00b4"),
      new SbasSatelliteInfo(SbasSatelliteInfo.SbasSystem.Waas, -107.3, 138, SbasSatelliteInfo.Downloadability.MessageFileCanBeDownloaded, "00b5"),
      new SbasSatelliteInfo(SbasSatelliteInfo.SbasSystem.Msas, 145.0, 129),
      new SbasSatelliteInfo(SbasSatelliteInfo.SbasSystem.Msas, 145.0, 137),
      new SbasSatelliteInfo(SbasSatelliteInfo.SbasSystem.Gagan, 55.0, 127, SbasSatelliteInfo.Downloadability.MessageFileNotSupported),
      new SbasSatelliteInfo(SbasSatelliteInfo.SbasSystem.Gagan, 83.0, 128, SbasSatelliteInfo.Downloadability.MessageFileNotSupported),
      new SbasSatelliteInfo(SbasSatelliteInfo.SbasSystem.Gagan, 93.5, 132, SbasSatelliteInfo.Downloadability.MessageFileNotSupported)
    };
    private readonly double longitude;
    private readonly int prn;
    private readonly string code;
    private readonly SbasSatelliteInfo.SbasSystem sbasSystem;
    private readonly SbasSatelliteInfo.Downloadability downloadability;

    /// <summary>
    /// Unknown and any unlisted value give an empty string.
    /// </summary>
    public static string GetSbasSystemName(SbasSatelliteInfo.SbasSystem system)
    {
      switch (system)
      {
        case SbasSatelliteInfo.SbasSystem.Egnos:
          return "EGNOS";
        case SbasSatelliteInfo.SbasSystem.Waas:
          return "WAAS";
        case SbasSatelliteInfo.SbasSystem.Msas:
          return "MSAS";
        case SbasSatelliteInfo.SbasSystem.Gagan:
          return "GAGAN";
        default:
          return string.Empty;
      }
    }

    /// <summary>
    /// The default instance uses PRN -1 and the Unknown system, yet is still marked downloadable.
    /// </summary>
    public SbasSatelliteInfo()
    {
      this.longitude = 0.0;
      this.prn = -1;
      this.code = "";
      this.sbasSystem = SbasSatelliteInfo.SbasSystem.Unknown;
      this.downloadability = SbasSatelliteInfo.Downloadability.MessageFileCanBeDownloaded;
    }

    /// <summary>
    /// Omitted optional arguments mean downloadable with an empty code, which is how most table
    /// entries are built.
    /// </summary>
    public SbasSatelliteInfo(
      SbasSatelliteInfo.SbasSystem sbasSystem,
      double longitude,
      int prn,
      SbasSatelliteInfo.Downloadability downloadability = SbasSatelliteInfo.Downloadability.MessageFileCanBeDownloaded,
      string code = "")
    {
      this.longitude = longitude;
      this.prn = prn;
      this.code = code;
      this.sbasSystem = sbasSystem;
      this.downloadability = downloadability;
    }

    public SbasSatelliteInfo.SbasSystem System
    {
      get
      {
        return this.sbasSystem;
      }
    }

    public double Longitude
    {
      get
      {
        return this.longitude;
      }
    }

    public int PRN
    {
      get
      {
        return this.prn;
      }
    }

    public string Code
    {
      get
      {
        return this.code;
      }
    }

    /// <summary>
    /// The name is "S" followed by the PRN as text from IntConverter, so PRN 120 gives an
    /// S-prefixed 120.
    /// </summary>
    public string GetSatelliteName()
    {
      return "S" + IntConverter.ToString(this.prn);
    }

    public static ReadOnlyCollection<SbasSatelliteInfo> GetSbasSatellites()
    {
      // The wrapper views the shared static list itself, not a copy; callers cannot change it
      // through this collection.
      return new ReadOnlyCollection<SbasSatelliteInfo>((IList<SbasSatelliteInfo>) SbasSatelliteInfo.supportedSbasSatellites);
    }

    public static ReadOnlyCollection<SbasSatelliteInfo> GetSbasSatellites(
      SbasSatelliteInfo.SbasSystem system)
    {
      // A new list is built on every call and keeps table order. Unknown matches no table entry
      // and yields an empty collection.
      List<SbasSatelliteInfo> sbasSatelliteInfoList = new List<SbasSatelliteInfo>();
      foreach (SbasSatelliteInfo supportedSbasSatellite in SbasSatelliteInfo.supportedSbasSatellites)
      {
        if (supportedSbasSatellite.System == system)
          sbasSatelliteInfoList.Add(supportedSbasSatellite);
      }
      return new ReadOnlyCollection<SbasSatelliteInfo>((IList<SbasSatelliteInfo>) sbasSatelliteInfoList);
    }

    public static ReadOnlyCollection<SbasSatelliteInfo> GetEgnosSatellites()
    {
      // Returns the three EGNOS entries: PRN 120, 123 and 136.
      return SbasSatelliteInfo.GetSbasSatellites(SbasSatelliteInfo.SbasSystem.Egnos);
    }

    public static ReadOnlyCollection<SbasSatelliteInfo> GetWaasSatellites()
    {
      return SbasSatelliteInfo.GetSbasSatellites(SbasSatelliteInfo.SbasSystem.Waas);
    }

    public static ReadOnlyCollection<SbasSatelliteInfo> GetMsasSatellites()
    {
      return SbasSatelliteInfo.GetSbasSatellites(SbasSatelliteInfo.SbasSystem.Msas);
    }

    public static ReadOnlyCollection<SbasSatelliteInfo> GetGaganSatellites()
    {
      return SbasSatelliteInfo.GetSbasSatellites(SbasSatelliteInfo.SbasSystem.Gagan);
    }

    /// <summary>
    /// MessageFileCanBeDownloaded is value 0, so it is the enum's default value.
    /// </summary>
    public enum Downloadability
    {
      MessageFileCanBeDownloaded,
      MessageFileNotSupported,
    }

    /// <summary>
    /// Unknown is value 0, so default(SbasSystem) is Unknown.
    /// </summary>
    public enum SbasSystem
    {
      Unknown,
      Egnos,
      Waas,
      Msas,
      Gagan,
    }
  }
}
