/*
 * Holds the parts of the RSG body reply that GsgRealUnit.GetRsgData fills: scenario time,
 * position, speeds and heading.
 */
using TortaNia.BaseTypes;
using System;

namespace WelleVia.Remote.Device.Control
{
    // Data obtained from rsg body
    public class RsgDataBundle
    {
        public TimeSpan TimeStamp;
        public GisGeoPointConst Position;
        public double SpeedOverGround;
        public double VerticalSpeed;
        public double HeadingDeg;
    }
}
