/*
 * Cold-restart plugin whose Invoke leaves the port untouched.
 */
using System.IO.Ports;

namespace WelleVia.Remote.Receiver
{
	public class ReceiverFakeColdRestatPlugin : IReceiverColdRestartPlugin
	{
		public void Invoke(SerialPort port)
		{
		}
	}
}
