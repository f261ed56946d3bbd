namespace TortaNia.BaseTypes {
    public class Line {
        private OrthoPoint startPoint;
        private OrthoPoint endPoint;

        private OrthoPoint directionVector;

        /// <summary>
        /// The direction is fixed at construction; if both points coincide, its length is expected
        /// to be zero, which DistanceTo handles.
        /// </summary>
        public Line(OrthoPoint point0, OrthoPoint point1) {
            startPoint = point0;
            endPoint = point1;

            directionVector = OrthoPoint.Substract(endPoint, startPoint).GetNormalized();
        }

        public OrthoPoint GetStartPoint() {
            return startPoint;
        }

        public OrthoPoint GetEndPoint() {
            return endPoint;
        }
        
        /// <summary>
        /// Perpendicular distance to the infinite line, not the segment: the cross product of the
        /// offset with the unit direction.
        /// </summary>
        public double DistanceTo(OrthoPoint point) {
            OrthoPoint distVect = OrthoPoint.Substract(startPoint, point);

            if (directionVector.GetLength() != 0) {
                return (OrthoPoint.CrossProduct(distVect, directionVector).GetLength() / directionVector.GetLength());
            }
            else {
                return distVect.GetLength();
            }
        }

        /// <summary>
        /// Returns the vector that spans the line
        /// </summary>
        /// <returns>The line span vector</returns>
        public OrthoPoint GetVector() {
            // Unit direction scaled by the length, which gives end minus start.
            return GetDirectionVector() * OrthoPoint.Distance(startPoint, endPoint);
        }
        
        /// <summary>
        /// Returns the normalized direction vector of the line
        /// </summary>
        /// <returns>The line direction vector</returns>
        public OrthoPoint GetDirectionVector() {
            return directionVector;
        }

        /// <summary>
        /// Returns the point on the line defined by the given ratio between the two
        /// line end points and the start point of the line. 0 means the line start
        /// point whereas 1 means the line end point
        /// </summary>
        /// <param name="ratio">The ratio given</param>
        /// <returns>The point on the line</returns>
        public OrthoPoint GetRatioPoint(double ratio) {
            // The ratio is not limited, so values outside 0 to 1 extrapolate beyond the end
            // points.
            return startPoint + directionVector * (ratio * OrthoPoint.Distance(startPoint, endPoint));
        }

        public double GetLength() {
            return OrthoPoint.Distance(startPoint, endPoint);
        }
    }
}
