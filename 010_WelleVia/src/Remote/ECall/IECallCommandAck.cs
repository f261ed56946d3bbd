/*
 * Ack types delivered to eCall commands and monitors. The base is an empty class, so receivers
 * tell acks apart by runtime type checks and read the Info payload where one is carried.
 */
using WelleVia.Remote.Receiver;

namespace WelleVia.Remote.ECall
{
    class IECallCommandAck
    {
    }

    class ReceiverNmeaMessagesInfoAck : IECallCommandAck
    {
        public readonly NmeaMessagesInfo Info;

        public ReceiverNmeaMessagesInfoAck(NmeaMessagesInfo info)
        {
            Info = info;
        }
    }

    class ReceiverColdStartFailAck : IECallCommandAck
    {
    }

    class ReceiverTimeJumpAck : IECallCommandAck
    {
        public readonly ReceiverTimeJumpInfo Info;

        public ReceiverTimeJumpAck(ReceiverTimeJumpInfo info)
        {
            Info = info;
        }
    }
}
