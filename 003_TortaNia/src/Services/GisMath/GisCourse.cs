using System;
using TortaNia.Services.Converters;

namespace TortaNia.Services.GisMath
{
    public static class GisCourse
    {
        /// <summary>
        /// Initial great-circle course from point 0 to point 1 in degrees clockwise from north,
        /// in [0, 360); angles in radians. Coinciding points give 0.
        /// </summary>
        public static double GetCourse360(double lat0, double lon0, double lat1, double lon1)
        {
            double dLon = lon1 - lon0;
            double y = Math.Sin(dLon) * Math.Cos(lat1);
            double x = Math.Cos(lat0) * Math.Sin(lat1) - Math.Sin(lat0) * Math.Cos(lat1) * Math.Cos(dLon);
            double course = GisUnits.RadToDeg(Math.Atan2(y, x));
            return (course + 360.0) % 360.0;
        }
    }
}
