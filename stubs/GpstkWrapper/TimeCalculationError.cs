// Stand-in for GpstkWrapper.TimeCalculationError of the maker's GPS toolkit wrapper.
using System;

namespace GpstkWrapper
{
    /// <summary>
    /// Thrown when a time can't be expressed in the requested GNSS time system.
    /// </summary>
    public class TimeCalculationError : Exception
    {
        public TimeCalculationError(string message) : base(message) { }
    }
}
