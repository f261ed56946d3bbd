using System;

namespace TortaNia.BaseTypes {
    /// <summary>
    /// Immutable point or vector in a three-dimensional orthogonal (Cartesian) coordinate system,
    /// e.g. ECEF or ENU, in metres.
    /// </summary>
    public struct OrthoPoint {
        private readonly double x;
        private readonly double y;
        private readonly double z;

        /// <summary>
        /// The point (0, 0, 0); the same as new OrthoPoint().
        /// </summary>
        public static readonly OrthoPoint Origin = new OrthoPoint(0.0, 0.0, 0.0);

        public OrthoPoint(double x, double y, double z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public double X {
            get { return x; }
        }

        public double Y {
            get { return y; }
        }

        public double Z {
            get { return z; }
        }

        /// <summary>
        /// Euclidean length of the vector
        /// </summary>
        public double GetLength() {
            return Math.Sqrt(x * x + y * y + z * z);
        }

        /// <summary>
        /// Returns the unit vector of the same direction; a zero vector stays zero.
        /// </summary>
        public OrthoPoint GetNormalized() {
            double length = GetLength();
            return length == 0 ? Origin : new OrthoPoint(x / length, y / length, z / length);
        }

        public OrthoPoint ChangedX(double newX) {
            return new OrthoPoint(newX, y, z);
        }

        public OrthoPoint ChangedY(double newY) {
            return new OrthoPoint(x, newY, z);
        }

        public OrthoPoint ChangedZ(double newZ) {
            return new OrthoPoint(x, y, newZ);
        }

        /// <summary>
        /// Returns the point with every coordinate clamped to [min, max]
        /// </summary>
        public OrthoPoint Fitted(double min, double max) {
            return new OrthoPoint(Math.Min(Math.Max(x, min), max), Math.Min(Math.Max(y, min), max), Math.Min(Math.Max(z, min), max));
        }

        /// <summary>
        /// Exact comparison of all three coordinates
        /// </summary>
        public bool IsValueEqual(OrthoPoint other) {
            return x == other.x && y == other.y && z == other.z;
        }

        public static double Distance(OrthoPoint a, OrthoPoint b) {
            return Substract(a, b).GetLength();
        }

        /// <summary>
        /// Returns a - b
        /// </summary>
        public static OrthoPoint Substract(OrthoPoint a, OrthoPoint b) {
            return new OrthoPoint(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static OrthoPoint CrossProduct(OrthoPoint a, OrthoPoint b) {
            return new OrthoPoint(
                a.y * b.z - a.z * b.y,
                a.z * b.x - a.x * b.z,
                a.x * b.y - a.y * b.x);
        }

        public static OrthoPoint operator +(OrthoPoint a, OrthoPoint b) {
            return new OrthoPoint(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static OrthoPoint operator -(OrthoPoint a, OrthoPoint b) {
            return Substract(a, b);
        }

        public static OrthoPoint operator *(OrthoPoint a, double factor) {
            return new OrthoPoint(a.x * factor, a.y * factor, a.z * factor);
        }
    }
}
