// Stand-in for GpstkWrapper.NavData of the maker's GPS toolkit wrapper: reads RINEX navigation
// files (version 2 GPS/GLONASS, version 3 GPS/GLONASS/Galileo/BeiDou/QZSS/IRNSS) and gives
// satellite azimuth/elevation and DOP for a place and time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using TalriTiaNmea.BaseTypes;
using TortaNia.BaseTypes;
using TortaNia.Services.Converters;

namespace GpstkWrapper
{
    public class NavData
    {
        /// <summary>
        /// Changes applied to the ephemerides when they are processed: a common time shift, a
        /// per-satellite shift along the orbit in seconds (Keplerian records) and excluded satellites.
        /// </summary>
        public class EphemerisParams
        {
            public IDictionary<SatId, double> M0Offsets;
            public TimeSpan TimeShift;
            public IDictionary<SatId, bool> ExcludedSats;
        }

        /// <summary>
        /// Receiver place (degrees, metres), GPS time and elevation mask (degrees) of one look-up.
        /// </summary>
        public class LookupParams
        {
            public double ElevationMask;
            public GisGeoPointConst Posisiton;
            public DateTime Time;
        }

        public class SatState
        {
            public double elevation;
            public double azimuth;
        }

        /// <summary>
        /// Every satellite with a usable ephemeris (also those below the mask) and the DOP of the
        /// satellites at or above the mask.
        /// </summary>
        public class ConstellationState
        {
            public readonly Dictionary<SatId, SatState> SatsInfo = new Dictionary<SatId, SatState>();
            public DopInfo DopInfo;
        }

        private readonly List<string> files = new List<string>();
        private readonly Dictionary<string, List<Ephemeris>> records = new Dictionary<string, List<Ephemeris>>();
        private EphemerisParams modification;
        private bool processed;

        public void SetEphemerisModificationParams(EphemerisParams ephemerisParams)
        {
            modification = ephemerisParams;
            processed = false;
        }

        public void AddFile(string path)
        {
            files.Add(path);
            processed = false;
        }

        /// <summary>
        /// Reads the added files and applies the modification parameters.
        /// </summary>
        public void Process()
        {
            records.Clear();
            foreach (var path in files)
            {
                var list = RinexNavFile.Read(path);
                list.RemoveAll(IsExcluded);
                foreach (var eph in list)
                    eph.Modify(modification != null ? modification.TimeShift : TimeSpan.Zero, GetM0Offset(eph.Sat));
                records[path] = list;
            }
            processed = true;
        }

        /// <summary>
        /// Writes the processed ephemerides as RINEX 3.04 files, named as the source files.
        /// </summary>
        public void ExportFiles(string directory)
        {
            if (!processed) Process();
            foreach (var pair in records)
                RinexNavFile.Write(Path.Combine(directory, Path.GetFileName(pair.Key)), pair.Value);
        }

        /// <summary>
        /// Returns null when no satellite has an ephemeris valid at the requested time.
        /// </summary>
        public ConstellationState GetConstellationState(LookupParams lookup)
        {
            if (!processed) Process();
            var best = new Dictionary<SatId, Ephemeris>();
            foreach (var eph in records.Values.SelectMany(l => l))
            {
                var distance = (lookup.Time - eph.ReferenceGpsTime).Duration();
                if (distance > eph.Validity) continue;
                Ephemeris other;
                if (!best.TryGetValue(eph.Sat, out other) || distance < (lookup.Time - other.ReferenceGpsTime).Duration())
                    best[eph.Sat] = eph;
            }
            if (best.Count == 0)
                return null;

            var p = lookup.Posisiton;
            var rx = GisLlaEcef.ToEcef(new GisGeoPoint(p.Latitude, p.Longitude, p.Altitude));
            double lat = p.Latitude * Math.PI / 180, lon = p.Longitude * Math.PI / 180;
            var state = new ConstellationState { DopInfo = new DopInfo() };
            var visible = new Dictionary<GnssType, List<double[]>>();
            foreach (var pair in best)
            {
                var s = pair.Value.Position(lookup.Time);
                double dx = s[0] - rx.X, dy = s[1] - rx.Y, dz = s[2] - rx.Z;
                double range = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                double e = -Math.Sin(lon) * dx + Math.Cos(lon) * dy;
                double n = -Math.Sin(lat) * Math.Cos(lon) * dx - Math.Sin(lat) * Math.Sin(lon) * dy + Math.Cos(lat) * dz;
                double u = Math.Cos(lat) * Math.Cos(lon) * dx + Math.Cos(lat) * Math.Sin(lon) * dy + Math.Sin(lat) * dz;
                var sat = new SatState
                {
                    elevation = Math.Asin(u / range) * 180 / Math.PI,
                    azimuth = (Math.Atan2(e, n) * 180 / Math.PI + 360) % 360
                };
                state.SatsInfo[pair.Key] = sat;
                if (sat.elevation < lookup.ElevationMask) continue;
                if (!visible.ContainsKey(pair.Key.Sys)) visible[pair.Key.Sys] = new List<double[]>();
                visible[pair.Key.Sys].Add(new[] { e / range, n / range, u / range });
            }
            foreach (var pair in visible)
            {
                var dops = DopInfo.Compute(pair.Value);
                if (dops != null) state.DopInfo.IndividualDops[pair.Key] = dops;
            }
            return state;
        }

        private bool IsExcluded(Ephemeris eph)
        {
            bool excluded;
            return modification != null && modification.ExcludedSats != null
                && modification.ExcludedSats.TryGetValue(eph.Sat, out excluded) && excluded;
        }

        private double GetM0Offset(SatId sat)
        {
            double offset;
            return modification != null && modification.M0Offsets != null && modification.M0Offsets.TryGetValue(sat, out offset) ? offset : 0.0;
        }
    }
}
