using System;

namespace TortaNia.BaseTypes {
    /// <summary>
    /// A three-by-three rotation matrix
    /// </summary>
    public class Matrix : ICloneable {
        private const int dimension = 3;

        /// <summary>
        /// Starts as all zeros, not the identity; callers fill it through Items.
        /// </summary>
        private double[,] elems = new double[dimension, dimension];

        public Matrix() {
        }

        /// <summary>
        /// Two-dimensional array representing the matrix elements
        /// </summary>
        public double[,] Items {
            get {
                return elems;
            }
        }

        /// <summary>
        /// Transposes this rotation matrix
        /// </summary>
        public void Transpose() {
            // Only pairs with j greater than i are swapped, so each off-diagonal pair is exchanged
            // exactly once; swapping every pair would restore the original.
            for (int i = 0; i < dimension; i++) {
                for (int j = 0; j < dimension; j++) {
                    if (j > i) {
                        double temp = elems[i, j];
                        elems[i, j] = elems[j, i];
                        elems[j, i] = temp;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the given Cartesian Coordinates point multiplied by this rotation matrix
        /// </summary>
        /// <param name="p">The given point</param>
        /// <returns>This rotation matrix multiplied by the given point</returns>
        public static OrthoPoint Multiply(Matrix m, OrthoPoint p) {
            // Treats p as a column vector: each output row is the dot product of a matrix row with
            // p.
            return new OrthoPoint(
                p.X * m.Items[0, 0] + p.Y * m.Items[0, 1] + p.Z * m.Items[0, 2],
                p.X * m.Items[1, 0] + p.Y * m.Items[1, 1] + p.Z * m.Items[1, 2],
                p.X * m.Items[2, 0] + p.Y * m.Items[2, 1] + p.Z * m.Items[2, 2]);
        }

        /// <summary>
        /// Returns the given Cartesian Coordinates point multiplied by this rotation matrix
        /// </summary>
        /// <param name="m">The given matrix</param>
        /// <param name="p">The given point</param>
        /// <returns>This rotation matrix multiplied by the given point</returns>
        public static OrthoPoint operator *(Matrix m, OrthoPoint p) {
            return Multiply(m, p);
        }

        /// <summary>
        /// Returns a deep copy of this object
        /// </summary>
        /// <returns>A deep copy of the object</returns>
        object ICloneable.Clone() {
            return Clone();
        }
        /// <summary>
        /// Clones the array so the copy and the original do not share element storage.
        /// </summary>
        public Matrix Clone() {
            Matrix copy = new Matrix();
            copy.elems = (double[,])elems.Clone();

            return copy;
        }
    }
}
