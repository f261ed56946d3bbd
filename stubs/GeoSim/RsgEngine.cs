// Stand-in for the native GeoSim engine's RsgEngine object, which can't be had.

namespace GeoSim
{
    /// <summary>
    /// One motion engine; RsgInterface works on it through pointers.
    /// </summary>
    public struct RsgEngine
    {
        public RsgEngineState full;
    }
}
