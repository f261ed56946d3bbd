// Stand-in for the native GeoSim engine's PositionType, which can't be had.

namespace GeoSim
{
    /// <summary>
    /// Which state a getter reads; only the state after the last update is modelled.
    /// </summary>
    public enum PositionType
    {
        POST_UPDATE
    }
}
