/*
 * Writes waypoints as a text trajectory file: a version header line, then one position line per
 * point in list order with elapsed seconds, latitude, longitude and altitude. A point whose time
 * is exactly zero first adds start-position and duration lines, the duration taken from the last
 * point in the list.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using TortaNia.BaseTypes;
using TortaNia.Formats.Base;

namespace TortaNia.Formats.Csv
{
    public class GisTrajWptWriter : GisWptWriter
    {
        public override void Write(string path, IList<GisWaypoint> points)
        {
            using (var streamWriter = new StreamWriter(path))
            {
                streamWriter.WriteLine("# RSG FORMAT VERSION: 1.1");

                foreach (GisWaypoint point in points)
                {
                    // Only points at exactly zero seconds write these lines. If no point is at
                    // zero, there are no start or duration lines, and each zero-time point writes
                    // them again. An empty list writes only the version line.
                    if (point.Time.TotalSeconds == 0)  // beginning of the file
                    {
                        string startPos = "# STARTPOS 0,"
                                   + string.Format(CultureInfo.InvariantCulture, "{0:0.00000000}", point.Latitude) + ','
                                   + string.Format(CultureInfo.InvariantCulture, "{0:0.00000000}", point.Longitude) + ','
                                   + string.Format(CultureInfo.InvariantCulture, "{0:0.00000000}", point.Altitude);

                        streamWriter.WriteLine(startPos);


                        GisWaypoint lastPoint = points[points.Count - 1];

                        // The "0.#" format gives "90" for 90 s and "1.5" for 1.5 s. Invariant
                        // culture keeps the dot as the decimal separator, so commas stay field
                        // separators.
                        string duration = "# DURATION " + string.Format(CultureInfo.InvariantCulture, "{0:0.#}", lastPoint.Time.TotalSeconds);

                        streamWriter.WriteLine(duration);
                    }

                    string str = "SOUR:SCEN:POS " + string.Format(CultureInfo.InvariantCulture, "{0:0.#}", point.Time.TotalSeconds) + ','
                                 + string.Format(CultureInfo.InvariantCulture, "{0:0.00000000}", point.Latitude) + ','
                                 + string.Format(CultureInfo.InvariantCulture, "{0:0.00000000}", point.Longitude) + ','
                                 + string.Format(CultureInfo.InvariantCulture, "{0:0.00000000}", point.Altitude);

                    streamWriter.WriteLine(str);
                }
            }
        }
    }
}
