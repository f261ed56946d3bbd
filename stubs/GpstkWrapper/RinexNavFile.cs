// Part of the stand-in for the maker's GPS toolkit wrapper: reading and writing RINEX
// navigation files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using TalriTiaNmea.BaseTypes;

namespace GpstkWrapper
{
    internal static class RinexNavFile
    {
        private static readonly Dictionary<char, GnssType> Systems = new Dictionary<char, GnssType>
        {
            { 'G', GnssType.Gps }, { 'R', GnssType.Glonass }, { 'E', GnssType.Galileo },
            { 'C', GnssType.Beidou }, { 'J', GnssType.Qzss }, { 'I', GnssType.Irnss }, { 'S', GnssType.Sbas }
        };

        /// <summary>
        /// Reads all ephemeris records; SBAS records are skipped. Throws FormatException for a
        /// file that is not RINEX navigation data.
        /// </summary>
        public static List<Ephemeris> Read(string path)
        {
            var lines = File.ReadAllLines(path);
            int i = 0;
            double version = 0;
            char fileSystem = 'G';
            for (; i < lines.Length && !lines[i].Contains("END OF HEADER"); i++)
            {
                var line = lines[i].PadRight(80);
                if (line.Substring(60).StartsWith("RINEX VERSION / TYPE"))
                {
                    version = double.Parse(line.Substring(0, 9), CultureInfo.InvariantCulture);
                    if (line[20] != 'N' && line[20] != 'G')
                        throw new FormatException(path + ": not a RINEX navigation file");
                    // Version 2 tells GLONASS by the file type, version 3 by the system column.
                    fileSystem = version < 3 ? (line[20] == 'G' ? 'R' : 'G') : line[40];
                }
            }
            if (version == 0 || i >= lines.Length)
                throw new FormatException(path + ": not a RINEX navigation file");

            var result = new List<Ephemeris>();
            int indent = version < 3 ? 3 : 4;
            for (i++; i < lines.Length; )
            {
                var line = lines[i].PadRight(80);
                if (line.Trim().Length == 0) { i++; continue; }
                char sys = version < 3 ? fileSystem : line[0];
                int prn = int.Parse(version < 3 ? line.Substring(0, 2) : line.Substring(1, 2), CultureInfo.InvariantCulture);
                int orbitLines = sys == 'R' || sys == 'S' ? 3 : 7;
                DateTime epoch = version < 3 ? ParseEpoch2(line) : ParseEpoch3(line);
                var values = new List<double>();
                int first = version < 3 ? 22 : 23;
                for (int k = 0; k < 3; k++) values.Add(ParseNumber(line, first + 19 * k));
                for (int l = 1; l <= orbitLines; l++)
                {
                    var orbit = i + l < lines.Length ? lines[i + l].PadRight(80) : new string(' ', 80);
                    for (int k = 0; k < 4; k++) values.Add(ParseNumber(orbit, indent + 19 * k));
                }
                i += orbitLines + 1;
                GnssType type;
                if (!Systems.TryGetValue(sys, out type) || type == GnssType.Sbas) continue;
                result.Add(new Ephemeris { Sat = new SatId(prn, type), Epoch = epoch, Values = values.ToArray() });
            }
            return result;
        }

        /// <summary>
        /// Writes the records as a RINEX 3.04 navigation file.
        /// </summary>
        public static void Write(string path, IList<Ephemeris> records)
        {
            var letters = records.Select(r => Systems.First(p => p.Value == r.Sat.Sys).Key).Distinct().ToList();
            var sb = new StringBuilder();
            sb.Append(string.Format("{0,9}{1,11}{2,-20}{3,-20}", "3.04", "", "N: GNSS NAV DATA", letters.Count == 1 ? letters[0] + "" : "M").PadRight(60) + "RINEX VERSION / TYPE\n");
            sb.Append("".PadRight(60) + "END OF HEADER\n");
            foreach (var r in records.OrderBy(r => r.Epoch))
            {
                char letter = Systems.First(p => p.Value == r.Sat.Sys).Key;
                sb.Append(string.Format(CultureInfo.InvariantCulture, "{0}{1:00} {2:yyyy MM dd HH mm ss}", letter, r.Sat.Id, r.Epoch));
                for (int k = 0; k < r.Values.Length; k++)
                {
                    if (k >= 3 && (k - 3) % 4 == 0) sb.Append("\n    ");
                    sb.Append(FormatNumber(r.Values[k]));
                }
                sb.Append('\n');
            }
            File.WriteAllText(path, sb.ToString());
        }

        private static DateTime ParseEpoch2(string line)
        {
            int year = int.Parse(line.Substring(3, 2), CultureInfo.InvariantCulture);
            year += year < 80 ? 2000 : 1900;
            var start = new DateTime(year, Int(line, 6, 2), Int(line, 9, 2), Int(line, 12, 2), Int(line, 15, 2), 0);
            return start.AddSeconds(double.Parse(line.Substring(17, 5), CultureInfo.InvariantCulture));
        }

        private static DateTime ParseEpoch3(string line)
        {
            return new DateTime(Int(line, 4, 4), Int(line, 9, 2), Int(line, 12, 2), Int(line, 15, 2), Int(line, 18, 2), Int(line, 21, 2));
        }

        private static int Int(string line, int start, int length)
        {
            return int.Parse(line.Substring(start, length), CultureInfo.InvariantCulture);
        }

        private static double ParseNumber(string line, int start)
        {
            var text = line.Substring(start, 19).Trim().Replace('D', 'E').Replace('d', 'E');
            return text.Length == 0 ? 0.0 : double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private static string FormatNumber(double value)
        {
            return value.ToString("0.000000000000E+00", CultureInfo.InvariantCulture).PadLeft(19);
        }
    }
}
