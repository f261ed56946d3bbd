/*
 * Writes waypoints to a CSV file: first a header line naming the columns, then one comma-separated
 * line per waypoint with its fields in header order.
 */
using TortaNia.BaseTypes;
using TortaNia.Formats.Base;
using System.Collections.Generic;
using System.IO;

namespace TortaNia.Formats.Csv
{
  public class GisCsvWptWriter : GisWptWriter
  {
    public override void Write(string path, IList<GisWaypoint> points)
    {
      this.Write(path, "Latitude,Longitude,Altitude,Speed,Time", points);
    }

    public void Write(string path, string format, IList<GisWaypoint> points)
    {
      // The header is checked against the reader's format rules before the file is opened or
      // created.
      GisCsvWptReader.CheckFormat(format);
      using (StreamWriter streamWriter = new StreamWriter(path))
      {
        streamWriter.WriteLine(format);
        // The header is written as given, but column matching uses lowercased names, so "Latitude"
        // matches the "lat" prefix.
        string[] format1 = format.ToLower().Split(',');
        foreach (GisWaypoint point in points)
          streamWriter.WriteLine(GisCsvWptWriter.ToString(format1, point));
      }
    }

    public static string ToString(string[] format, GisWaypoint point)
    {
      string str = string.Empty;
      for (int index = 0; index < format.Length; ++index)
      {
        string lower = format[index];
        // Columns match by prefix, and time is written as total seconds. A column that matches
        // nothing still gets its comma, so the fields stay aligned: for {"lat","x","speed"} the
        // line is "lat,,speed" with values in place of the names.
        if (lower.StartsWith("alt"))
          str += GisDouble.ToString(point.Altitude);
        else if (lower.StartsWith("lat"))
          str += GisDouble.ToString(point.Latitude);
        else if (lower.StartsWith("lon"))
          str += GisDouble.ToString(point.Longitude);
        else if (lower.StartsWith("speed"))
          str += GisDouble.ToString(point.Speed);
        else if (lower.StartsWith("time"))
          str += GisDouble.ToString(point.Time.TotalSeconds);
        if (index < format.Length - 1)
          str += ",";
      }
      return str;
    }
  }
}
