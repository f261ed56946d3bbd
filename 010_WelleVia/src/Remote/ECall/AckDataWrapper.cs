/*
 * Carries a single value of any type as a command acknowledgement in Data.
 */
namespace WelleVia.Remote.ECall
{
    class AckDataWrapper<T> : IECallCommandAck
    {
        public readonly T Data;

        public AckDataWrapper(T obj)
        {
            Data = obj;
        }
    }
}
