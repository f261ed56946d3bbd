using System;

namespace TortaNia.BaseTypes {
    /// <summary>
    /// Represents a point in time, with desired timezone decoded in time component, 
    /// and with geographical location in LLA coordinate system
    /// Represents an immutable structure.
    /// </summary>
    public struct GisGeoPointDateTime {
        private readonly DateTime time; 
        private readonly GisGeoPointConst position;

        /// <summary>
        /// The position is stored as given; the overload below normalizes raw coordinates through
        /// GisGeoPointConst.
        /// </summary>
        public GisGeoPointDateTime(DateTime time, GisGeoPointConst position) {
            this.time = time;
            this.position = position;
        }

        public GisGeoPointDateTime(DateTime time, double lat, double lon, double alt) 
            : this (time, new GisGeoPointConst(lat, lon, alt)) {
        }

        public DateTime Time {
            get { return time; }
        }

        public GisGeoPointConst Position {
            get { return position; }
        }

        /// <summary>
        /// The coordinate properties delegate to the position, so they match Position exactly.
        /// </summary>
        public double Latitude {
            get { return position.Latitude; }
        }        

        public double Longitude {
            get { return position.Longitude; }
        }

        public double Altitude {
            get { return position.Altitude; }
        }
    }
}
