/*
 * A script command that holds one fixed message and sends it through the port's WriteAscii call
 * each time it is invoked.
 */
namespace WelleVia.Remote.Receiver
{
    public class ReceiverTextCommand : IReceiverScriptCommand
    {
        readonly string message;

        public ReceiverTextCommand(string message)
        {
            this.message = message;
        }

        public void Invoke(IReceiverSerialPort port)
        {
            port.WriteAscii(message);
        }
    }
}
