// Stands in for a GSG signal-generator unit (a device this machine lacks): what it puts out. The
// satellites of its scenario (GPS, GLONASS and Galileo on nominal circular orbits), NMEA sentences
// of its position, RTCM 3 frames of its base station, and a GNSS receiver fed by it that writes
// NMEA to a serial device at the unit's output epochs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace GsgUnitStub
{
    /// <summary>
    /// WGS84 conversions; angles in degrees.
    /// </summary>
    internal static class Geo
    {
        public const double A = 6378137.0, Flattening = 1 / 298.257223563, E2 = Flattening * (2 - Flattening), Deg = Math.PI / 180;

        public static double[] ToEcef(double lat, double lon, double alt)
        {
            double s = Math.Sin(lat * Deg), c = Math.Cos(lat * Deg), n = A / Math.Sqrt(1 - E2 * s * s);
            return new[] { (n + alt) * c * Math.Cos(lon * Deg), (n + alt) * c * Math.Sin(lon * Deg), (n * (1 - E2) + alt) * s };
        }

        public static void ToLla(double[] p, out double lat, out double lon, out double alt)
        {
            double r = Math.Sqrt(p[0] * p[0] + p[1] * p[1]), phi = Math.Atan2(p[2], r * (1 - E2)), n = A;
            alt = 0;
            for (int i = 0; i < 6; i++)
            {
                double s = Math.Sin(phi);
                n = A / Math.Sqrt(1 - E2 * s * s);
                alt = Math.Abs(Math.Cos(phi)) > 1e-9 ? r / Math.Cos(phi) - n : Math.Abs(p[2]) - n * (1 - E2);
                phi = Math.Atan2(p[2], r * (1 - E2 * n / (n + alt)));
            }
            lat = phi / Deg;
            lon = Math.Atan2(p[1], p[0]) / Deg;
        }

        public static double[] EnuToEcef(double[] v, double lat, double lon)
        {
            double sl = Math.Sin(lat * Deg), cl = Math.Cos(lat * Deg), so = Math.Sin(lon * Deg), co = Math.Cos(lon * Deg);
            return new[] { -so * v[0] - sl * co * v[1] + cl * co * v[2], co * v[0] - sl * so * v[1] + cl * so * v[2], cl * v[1] + sl * v[2] };
        }

        public static double[] EcefToEnu(double[] v, double lat, double lon)
        {
            double sl = Math.Sin(lat * Deg), cl = Math.Cos(lat * Deg), so = Math.Sin(lon * Deg), co = Math.Cos(lon * Deg);
            return new[] { -so * v[0] + co * v[1], -sl * co * v[0] - sl * so * v[1] + cl * v[2], cl * co * v[0] + cl * so * v[1] + sl * v[2] };
        }

        /// <summary>
        /// Meridian and prime-vertical radii of curvature.
        /// </summary>
        public static void Radii(double lat, out double m, out double n)
        {
            double s = Math.Sin(lat * Deg), w = 1 - E2 * s * s;
            n = A / Math.Sqrt(w);
            m = A * (1 - E2) / (w * Math.Sqrt(w));
        }

        public static double Distance(double[] a, double[] b)
        {
            return Math.Sqrt(a.Select((v, i) => (v - b[i]) * (v - b[i])).Sum());
        }
    }

    internal sealed class Sat
    {
        public char System;
        public int Prn;
        public double Elevation, Azimuth;
        public double[] Position;
        public double? CarrierToNoise;

        public string Id
        {
            get { return System.ToString() + Prn; }
        }

        /// <summary>
        /// Satellite number as a "$GP" talker gives it.
        /// </summary>
        public int NmeaId
        {
            get { return System == 'G' ? Prn : System == 'R' ? 64 + Prn : 300 + Prn; }
        }
    }

    internal static class Orbits
    {
        public const double L1Wavelength = 299792458.0 / 1575.42e6;
        private const double Gm = 3.986004418e14, EarthRate = 7.2921151467e-5, ElevationMask = 5;
        private static readonly DateTime GpsEpoch = new DateTime(1980, 1, 6);

        /// <summary>
        /// System, satellites, orbital planes, orbit radius (m), inclination (deg).
        /// </summary>
        private static readonly Tuple<char, int, int, double, double>[] Constellations =
        {
            Tuple.Create('G', 32, 6, 26559700.0, 55.0),
            Tuple.Create('R', 24, 3, 25508000.0, 64.8),
            Tuple.Create('E', 24, 3, 29600000.0, 56.0)
        };

        public static double SecondsOfWeek(DateTime gps)
        {
            return (gps - GpsEpoch).TotalSeconds % (7 * 86400);
        }

        /// <summary>
        /// ECEF position at a GPS time: satellites spread evenly over their planes.
        /// </summary>
        public static double[] Position(char system, int prn, DateTime gps)
        {
            var c = Constellations.First(k => k.Item1 == system);
            int planes = c.Item3, perPlane = (c.Item2 + planes - 1) / planes, plane = (prn - 1) % planes, slot = (prn - 1) / planes;
            double t = (gps - GpsEpoch).TotalSeconds, a = c.Item4, incl = c.Item5 * Geo.Deg;
            double raan = 2 * Math.PI * plane / planes;
            double u = 2 * Math.PI * ((double)slot / perPlane + (double)plane / c.Item2) + Math.Sqrt(Gm / (a * a * a)) * t;
            double x = a * (Math.Cos(u) * Math.Cos(raan) - Math.Sin(u) * Math.Cos(incl) * Math.Sin(raan));
            double y = a * (Math.Cos(u) * Math.Sin(raan) + Math.Sin(u) * Math.Cos(incl) * Math.Cos(raan));
            double theta = EarthRate * t % (2 * Math.PI);
            return new[] { x * Math.Cos(theta) + y * Math.Sin(theta), -x * Math.Sin(theta) + y * Math.Cos(theta), a * Math.Sin(u) * Math.Sin(incl) };
        }

        public static List<Sat> InView(DateTime gps, double lat, double lon, double alt)
        {
            double[] rx = Geo.ToEcef(lat, lon, alt);
            var result = new List<Sat>();
            foreach (var c in Constellations)
                for (int prn = 1; prn <= c.Item2; prn++)
                {
                    double[] pos = Position(c.Item1, prn, gps);
                    double[] enu = Geo.EcefToEnu(pos.Select((p, i) => p - rx[i]).ToArray(), lat, lon);
                    double elevation = Math.Asin(enu[2] / Geo.Distance(pos, rx)) / Geo.Deg;
                    if (elevation >= ElevationMask)
                        result.Add(new Sat { System = c.Item1, Prn = prn, Position = pos, Elevation = elevation,
                            Azimuth = (Math.Atan2(enu[0], enu[1]) / Geo.Deg + 360) % 360 });
                }
            return result;
        }
    }

    internal static class Nmea
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static string Sentence(string body)
        {
            int sum = body.Aggregate(0, (s, ch) => s ^ ch);
            return string.Format("${0}*{1:X2}", body, sum);
        }

        private static string Angle(double value, int degreeDigits, string positive, string negative)
        {
            long units = (long)Math.Round(Math.Abs(value) * 60 * 100000);
            return string.Format(Inv, "{0}{1:00.00000},{2}", (units / 6000000).ToString(new string('0', degreeDigits)),
                units % 6000000 / 100000.0, value < 0 ? negative : positive);
        }

        private static string Time(DateTime? utc)
        {
            return utc.HasValue ? utc.Value.ToString("HHmmss.ff", Inv) : string.Empty;
        }

        /// <summary>
        /// Altitude as height above the ellipsoid, geoid separation 0.
        /// </summary>
        public static string Gga(DateTime? utc, bool fix, double lat, double lon, double alt, int satellites)
        {
            return Sentence(fix
                ? string.Format(Inv, "GPGGA,{0},{1},{2},1,{3:00},0.9,{4:0.0},M,0.0,M,,", Time(utc), Angle(lat, 2, "N", "S"), Angle(lon, 3, "E", "W"), satellites, alt)
                : string.Format(Inv, "GPGGA,{0},,,,,0,{1:00},,,M,,M,,", Time(utc), satellites));
        }

        public static string Rmc(DateTime? utc, bool fix, double lat, double lon, double speed, double heading)
        {
            string date = utc.HasValue ? utc.Value.ToString("ddMMyy", Inv) : string.Empty;
            return Sentence(fix
                ? string.Format(Inv, "GPRMC,{0},A,{1},{2},{3:0.00},{4:0.00},{5},,,A", Time(utc), Angle(lat, 2, "N", "S"), Angle(lon, 3, "E", "W"), speed / 0.514444, heading, date)
                : string.Format(Inv, "GPRMC,{0},V,,,,,,,{1},,,N", Time(utc), date));
        }

        /// <summary>
        /// GSV sentences of one talker, four satellites each; C/N0 empty for a satellite not tracked.
        /// </summary>
        public static IEnumerable<string> Gsv(string talker, IList<Sat> sats, Func<Sat, int?> snr)
        {
            int total = Math.Max(1, (sats.Count + 3) / 4);
            for (int i = 0; i < total; i++)
                yield return Sentence(talker + "GSV," + total + "," + (i + 1) + "," + sats.Count.ToString("00") + string.Concat(sats.Skip(4 * i).Take(4)
                    .Select(s => string.Format(Inv, ",{0:00},{1:00},{2:000},{3}", talker == "GP" ? s.NmeaId : s.System == 'R' ? 64 + s.Prn : s.Prn,
                        Math.Round(s.Elevation), Math.Round(s.Azimuth) % 360, snr(s).HasValue ? snr(s).Value.ToString("00") : string.Empty))));
        }
    }

    /// <summary>
    /// RTCM 3 frames: 0xD3, 10-bit length, message, CRC-24Q.
    /// </summary>
    internal static class Rtcm
    {
        private sealed class Bits
        {
            private readonly List<byte> bytes = new List<byte>();
            private int count;

            public Bits Add(long value, int width)
            {
                for (int i = width - 1; i >= 0; i--, count++)
                {
                    if (count % 8 == 0)
                        bytes.Add(0);
                    if ((value >> i & 1) != 0)
                        bytes[bytes.Count - 1] |= (byte)(0x80 >> count % 8);
                }
                return this;
            }

            public byte[] Frame()
            {
                var frame = new List<byte> { 0xD3, (byte)(bytes.Count >> 8 & 3), (byte)bytes.Count };
                frame.AddRange(bytes);
                uint crc = Crc24Q(frame);
                frame.AddRange(new[] { (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc });
                return frame.ToArray();
            }
        }

        public static uint Crc24Q(IEnumerable<byte> data)
        {
            uint crc = 0;
            foreach (byte b in data)
            {
                crc ^= (uint)b << 16;
                for (int i = 0; i < 8; i++)
                {
                    crc <<= 1;
                    if ((crc & 0x1000000u) != 0)
                        crc ^= 0x1864CFBu;
                }
            }
            return crc & 0xFFFFFF;
        }

        /// <summary>
        /// Message 1005: station 0, GPS, GLONASS and Galileo, ARP in ECEF (0.1 mm units).
        /// </summary>
        public static byte[] Station(double[] ecef)
        {
            Func<int, long> coordinate = i => (long)Math.Round(ecef[i] * 10000);
            return new Bits().Add(1005, 12).Add(0, 12).Add(0, 6).Add(1, 1).Add(1, 1).Add(1, 1).Add(0, 1)
                .Add(coordinate(0), 38).Add(0, 1).Add(0, 1).Add(coordinate(1), 38).Add(0, 2).Add(coordinate(2), 38).Frame();
        }

        /// <summary>
        /// Message 1013: station 0, modified Julian day and second of the UTC day, no message
        /// entries, leap seconds.
        /// </summary>
        public static byte[] SystemParameters(DateTime utc, int leapSeconds)
        {
            return new Bits().Add(1013, 12).Add(0, 12).Add((utc.Date - new DateTime(1858, 11, 17)).Days, 16)
                .Add((long)utc.TimeOfDay.TotalSeconds, 17).Add(0, 5).Add(leapSeconds, 8).Frame();
        }
    }

    /// <summary>
    /// A GNSS receiver at the vehicle. It tracks the satellites in view whose C/N0 is 25 dB-Hz or
    /// more while a scenario runs, gets a fix 3 s after it first tracks four of them, and takes any
    /// bytes sent to it as a cold restart. It writes GGA, RMC and GSV of each output epoch of the
    /// unit just after it, and once a second while no scenario runs.
    /// </summary>
    internal sealed class Receiver
    {
        private const double TrackingThreshold = 25, AcquisitionSeconds = 3;
        private readonly Unit unit;
        private readonly string device;
        private DateTime? acquiringSince;
        private bool restart;

        public Receiver(Unit unit, string device)
        {
            this.unit = unit;
            this.device = device;
        }

        public void Start()
        {
            var output = new FileStream(device, FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
            var input = new FileStream(device, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            new Thread(() => Listen(input)) { IsBackground = true }.Start();
            new Thread(() => Talk(output)) { IsBackground = true }.Start();
        }

        private void Listen(Stream input)
        {
            var buffer = new byte[256];
            try
            {
                while (input.Read(buffer, 0, buffer.Length) > 0)
                    lock (this)
                        restart = true;
            }
            catch (IOException e)
            {
                Console.Error.WriteLine("receiver input: " + e.Message);
            }
        }

        private void Talk(Stream output)
        {
            while (true)
            {
                ReceiverView view = unit.Observe();
                byte[] text = Encoding.ASCII.GetBytes(string.Concat(Epoch(view).Select(s => s + "\r\n")));
                try
                {
                    output.Write(text, 0, text.Length);
                    output.Flush();
                }
                catch (IOException e)
                {
                    Console.Error.WriteLine("receiver output: " + e.Message);
                    return;
                }
                Thread.Sleep(view.Running ? (int)(view.UntilNextEpoch * 1000) + 10 : 1000 - DateTime.UtcNow.Millisecond);
            }
        }

        private IEnumerable<string> Epoch(ReceiverView view)
        {
            var tracked = view.Satellites.Where(s => s.CarrierToNoise >= TrackingThreshold).ToList();
            DateTime now = DateTime.UtcNow;
            lock (this)
            {
                if (tracked.Count < 4 || restart)
                    acquiringSince = tracked.Count < 4 ? (DateTime?)null : now;
                else if (acquiringSince == null)
                    acquiringSince = now;
                restart = false;
            }
            bool fix = acquiringSince.HasValue && (now - acquiringSince.Value).TotalSeconds >= AcquisitionSeconds;
            DateTime? utc = tracked.Count > 0 ? view.Utc : (DateTime?)null;
            Motion m = view.Motion;
            var lines = new List<string> { Nmea.Gga(utc, fix, m.Lat, m.Lon, m.Alt, tracked.Count), Nmea.Rmc(utc, fix, m.Lat, m.Lon, m.Speed, m.Heading) };
            var inView = tracked.Count > 0 ? view.Satellites : new List<Sat>();
            foreach (var talker in new[] { Tuple.Create("GP", 'G'), Tuple.Create("GL", 'R'), Tuple.Create("GA", 'E') })
            {
                var sats = inView.Where(s => s.System == talker.Item2).ToList();
                if (sats.Count > 0 || talker.Item1 == "GP")
                    lines.AddRange(Nmea.Gsv(talker.Item1, sats, s => s.CarrierToNoise >= TrackingThreshold ? (int)Math.Round(Math.Min(99, s.CarrierToNoise.Value)) : (int?)null));
            }
            return lines;
        }
    }
}
