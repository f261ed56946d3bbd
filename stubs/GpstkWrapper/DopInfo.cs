// Stand-in for GpstkWrapper.DopInfo of the maker's GPS toolkit wrapper.
using System;
using System.Collections.Generic;
using TalriTiaNmea.BaseTypes;

namespace GpstkWrapper
{
    /// <summary>
    /// Dilution of precision per satellite system, each computed from that system's satellites
    /// above the elevation mask (at least four are needed).
    /// </summary>
    public class DopInfo
    {
        public enum DopType
        {
            GDOP,
            PDOP,
            HDOP,
            VDOP,
            TDOP
        }

        public readonly Dictionary<GnssType, Dictionary<DopType, double>> IndividualDops =
            new Dictionary<GnssType, Dictionary<DopType, double>>();

        /// <summary>
        /// Rows of lineOfSight are unit vectors from the receiver to the satellites in local
        /// east/north/up. Returns null for fewer than four satellites or a singular geometry.
        /// </summary>
        internal static Dictionary<DopType, double> Compute(IList<double[]> lineOfSight)
        {
            if (lineOfSight.Count < 4)
                return null;
            // Q = (G^T G)^-1 with rows of G = (-e, -n, -u, 1).
            var n = new double[4, 4];
            foreach (var los in lineOfSight)
            {
                var g = new[] { -los[0], -los[1], -los[2], 1.0 };
                for (int i = 0; i < 4; i++)
                    for (int j = 0; j < 4; j++)
                        n[i, j] += g[i] * g[j];
            }
            var q = Invert(n);
            if (q == null)
                return null;
            return new Dictionary<DopType, double>
            {
                { DopType.GDOP, Math.Sqrt(q[0, 0] + q[1, 1] + q[2, 2] + q[3, 3]) },
                { DopType.PDOP, Math.Sqrt(q[0, 0] + q[1, 1] + q[2, 2]) },
                { DopType.HDOP, Math.Sqrt(q[0, 0] + q[1, 1]) },
                { DopType.VDOP, Math.Sqrt(q[2, 2]) },
                { DopType.TDOP, Math.Sqrt(q[3, 3]) }
            };
        }

        /// <summary>
        /// Gauss-Jordan inversion with partial pivoting.
        /// </summary>
        private static double[,] Invert(double[,] m)
        {
            int size = m.GetLength(0);
            var a = (double[,])m.Clone();
            var inv = new double[size, size];
            for (int i = 0; i < size; i++)
                inv[i, i] = 1;
            for (int col = 0; col < size; col++)
            {
                int pivot = col;
                for (int r = col + 1; r < size; r++)
                    if (Math.Abs(a[r, col]) > Math.Abs(a[pivot, col]))
                        pivot = r;
                if (Math.Abs(a[pivot, col]) < 1e-12)
                    return null;
                for (int c = 0; c < size; c++)
                {
                    double t = a[col, c]; a[col, c] = a[pivot, c]; a[pivot, c] = t;
                    t = inv[col, c]; inv[col, c] = inv[pivot, c]; inv[pivot, c] = t;
                }
                double d = a[col, col];
                for (int c = 0; c < size; c++)
                {
                    a[col, c] /= d;
                    inv[col, c] /= d;
                }
                for (int r = 0; r < size; r++)
                {
                    if (r == col) continue;
                    double f = a[r, col];
                    for (int c = 0; c < size; c++)
                    {
                        a[r, c] -= f * a[col, c];
                        inv[r, c] -= f * inv[col, c];
                    }
                }
            }
            return inv;
        }
    }
}
