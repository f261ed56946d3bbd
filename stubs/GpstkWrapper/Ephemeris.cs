// Part of the stand-in for the maker's GPS toolkit wrapper: one broadcast ephemeris record of a
// RINEX navigation file and the satellite position it gives.
using System;
using TalriTiaNmea.BaseTypes;

namespace GpstkWrapper
{
    /// <summary>
    /// Values are kept as read (clock line values, then the broadcast orbit lines), so a record can
    /// be written back after a time shift. Epoch is the record's epoch in its own time scale.
    /// </summary>
    internal class Ephemeris
    {
        public SatId Sat;
        public DateTime Epoch;
        public double[] Values;

        private const double OmegaEarth = 7.2921151467e-5;
        private const double SecondsPerWeek = 604800.0;

        // Keplerian orbit value positions (3 clock values come first).
        private const int M0 = 6, DeltaN = 5, Ecc = 8, SqrtA = 10, Toe = 11, Cic = 12, Omega0 = 13, Cis = 14,
            I0 = 15, Crc = 16, Omega = 17, OmegaDot = 18, Idot = 19, Week = 21, Crs = 4, Cuc = 7, Cus = 9, Ttm = 27;

        public bool IsGlonass { get { return Sat.Sys == GnssType.Glonass; } }

        /// <summary>
        /// Time the record refers to (Toe, or tb for GLONASS), in GPS time.
        /// </summary>
        public DateTime ReferenceGpsTime
        {
            get { return ToGpsTime(IsGlonass ? Epoch : ToeTime()); }
        }

        /// <summary>
        /// Longest distance from the reference time at which the record is still used.
        /// </summary>
        public TimeSpan Validity
        {
            get { return IsGlonass ? TimeSpan.FromHours(1) : TimeSpan.FromHours(4); }
        }

        /// <summary>
        /// Moves the record in time; for Keplerian records also advances the mean anomaly by the
        /// satellite's own time offset (seconds of motion along the orbit).
        /// </summary>
        public void Modify(TimeSpan shift, double m0OffsetSeconds)
        {
            if (IsGlonass)
            {
                Epoch += shift;
                Values[2] = Mod(Values[2] + shift.TotalSeconds, SecondsPerWeek);
                return;
            }
            DateTime oldToe = ToeTime();
            DateTime newToe = oldToe + shift;
            Epoch += shift;
            Values[Week] += Math.Round((WeekStart(newToe) - WeekStart(oldToe)).TotalDays / 7);
            Values[Toe] = (newToe - WeekStart(newToe)).TotalSeconds;
            Values[Ttm] = Mod(Values[Ttm] + shift.TotalSeconds, SecondsPerWeek);
            Values[M0] += MeanMotion() * m0OffsetSeconds;
        }

        /// <summary>
        /// Satellite position in ECEF metres at the given GPS time.
        /// </summary>
        public double[] Position(DateTime gpsTime)
        {
            return IsGlonass ? GlonassPosition(gpsTime) : KeplerPosition(gpsTime);
        }

        private double Mu
        {
            get { return Sat.Sys == GnssType.Gps || Sat.Sys == GnssType.Qzss ? 3.986005e14 : 3.986004418e14; }
        }

        private double MeanMotion()
        {
            double a = Values[SqrtA] * Values[SqrtA];
            return Math.Sqrt(Mu / (a * a * a)) + Values[DeltaN];
        }

        private DateTime ToeTime()
        {
            // Toe is seconds of the week around the epoch; one week either way if it wrapped.
            DateTime toe = WeekStart(Epoch).AddSeconds(Values[Toe]);
            if ((toe - Epoch).TotalSeconds > SecondsPerWeek / 2) toe = toe.AddDays(-7);
            if ((Epoch - toe).TotalSeconds > SecondsPerWeek / 2) toe = toe.AddDays(7);
            return toe;
        }

        private double[] KeplerPosition(DateTime gpsTime)
        {
            double tk = (gpsTime - ReferenceGpsTime).TotalSeconds;
            double a = Values[SqrtA] * Values[SqrtA];
            double e = Values[Ecc];
            double m = Values[M0] + MeanMotion() * tk;
            double ea = m;
            for (int i = 0; i < 30; i++)
            {
                double next = m + e * Math.Sin(ea);
                if (Math.Abs(next - ea) < 1e-13) { ea = next; break; }
                ea = next;
            }
            double nu = Math.Atan2(Math.Sqrt(1 - e * e) * Math.Sin(ea), Math.Cos(ea) - e);
            double phi = nu + Values[Omega];
            double s2 = Math.Sin(2 * phi), c2 = Math.Cos(2 * phi);
            double u = phi + Values[Cus] * s2 + Values[Cuc] * c2;
            double r = a * (1 - e * Math.Cos(ea)) + Values[Crs] * s2 + Values[Crc] * c2;
            double inc = Values[I0] + Values[Idot] * tk + Values[Cis] * s2 + Values[Cic] * c2;
            double xp = r * Math.Cos(u), yp = r * Math.Sin(u);
            double omegaE = Sat.Sys == GnssType.Beidou ? 7.292115e-5 : OmegaEarth;
            bool beidouGeo = Sat.Sys == GnssType.Beidou && (Sat.Id <= 5 || Sat.Id >= 59);
            double bigOmega = Values[Omega0] + (Values[OmegaDot] - (beidouGeo ? 0 : omegaE)) * tk - omegaE * Values[Toe];
            double x = xp * Math.Cos(bigOmega) - yp * Math.Cos(inc) * Math.Sin(bigOmega);
            double y = xp * Math.Sin(bigOmega) + yp * Math.Cos(inc) * Math.Cos(bigOmega);
            double z = yp * Math.Sin(inc);
            if (!beidouGeo)
                return new[] { x, y, z };
            // BeiDou GEO: the orbit is given in a frame tilted by -5 degrees about X.
            double f = -5.0 * Math.PI / 180, rot = omegaE * tk;
            double yg = y * Math.Cos(f) + z * Math.Sin(f), zg = -y * Math.Sin(f) + z * Math.Cos(f);
            return new[] { x * Math.Cos(rot) + yg * Math.Sin(rot), -x * Math.Sin(rot) + yg * Math.Cos(rot), zg };
        }

        /// <summary>
        /// Integrates the PZ-90 equations of motion (with J2 and the broadcast lunisolar
        /// accelerations) from tb to the requested time with a 4th-order Runge-Kutta, 60 s steps.
        /// </summary>
        private double[] GlonassPosition(DateTime gpsTime)
        {
            // Orbit line values: X, Vx, Ax, health, Y, Vy, Ay, k, Z, Vz, Az, age (km, km/s, km/s2).
            var state = new[] { Values[3], Values[7], Values[11], Values[4], Values[8], Values[12] };
            var acc = new[] { Values[5], Values[9], Values[13] };
            double dt = (gpsTime - ReferenceGpsTime).TotalSeconds;
            int steps = (int)Math.Ceiling(Math.Abs(dt) / 60.0);
            double h = steps == 0 ? 0 : dt / steps;
            for (int i = 0; i < steps; i++)
            {
                var k1 = Derivative(state, acc);
                var k2 = Derivative(Add(state, k1, h / 2), acc);
                var k3 = Derivative(Add(state, k2, h / 2), acc);
                var k4 = Derivative(Add(state, k3, h), acc);
                for (int j = 0; j < 6; j++)
                    state[j] += h / 6 * (k1[j] + 2 * k2[j] + 2 * k3[j] + k4[j]);
            }
            return new[] { state[0] * 1000, state[1] * 1000, state[2] * 1000 };
        }

        private static double[] Add(double[] s, double[] k, double h)
        {
            var r = new double[6];
            for (int i = 0; i < 6; i++) r[i] = s[i] + k[i] * h;
            return r;
        }

        private static double[] Derivative(double[] s, double[] acc)
        {
            const double mu = 398600.4418, ae = 6378.136, j2 = 1.08262575e-3, w = 7.292115e-5;
            double r2 = s[0] * s[0] + s[1] * s[1] + s[2] * s[2], r = Math.Sqrt(r2);
            double m = mu / (r2 * r), j = 1.5 * j2 * mu * ae * ae / (r2 * r2 * r), z2 = 5 * s[2] * s[2] / r2;
            return new[]
            {
                s[3], s[4], s[5],
                -m * s[0] - j * s[0] * (1 - z2) + w * w * s[0] + 2 * w * s[4] + acc[0],
                -m * s[1] - j * s[1] * (1 - z2) + w * w * s[1] - 2 * w * s[3] + acc[1],
                -m * s[2] - j * s[2] * (3 - z2) + acc[2]
            };
        }

        private DateTime ToGpsTime(DateTime t)
        {
            switch (Sat.Sys)
            {
                case GnssType.Beidou: return t.AddSeconds(14);
                case GnssType.Glonass: return t.AddSeconds(LeapSeconds(t));
                default: return t;
            }
        }

        /// <summary>
        /// GPS minus UTC for the dates GLONASS records can carry.
        /// </summary>
        private static int LeapSeconds(DateTime utc)
        {
            if (utc >= new DateTime(2017, 1, 1)) return 18;
            if (utc >= new DateTime(2015, 7, 1)) return 17;
            if (utc >= new DateTime(2012, 7, 1)) return 16;
            if (utc >= new DateTime(2009, 1, 1)) return 15;
            if (utc >= new DateTime(2006, 1, 1)) return 14;
            return 13;
        }

        private static DateTime WeekStart(DateTime t)
        {
            return t.Date.AddDays(-(int)t.DayOfWeek);
        }

        private static double Mod(double v, double m)
        {
            return ((v % m) + m) % m;
        }
    }
}
