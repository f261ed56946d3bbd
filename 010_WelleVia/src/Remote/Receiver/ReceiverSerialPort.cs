/*
 * Adapts a SerialPort to the interface used by script commands. Text has the configured line
 * termination appended; binary data is written unchanged.
 */
using System.IO.Ports;
using TalriTiaAppUtilities.Converters;

namespace WelleVia.Remote.Receiver
{
	public class ReceiverSerialPort : IReceiverSerialPort
	{
		private readonly SerialPort port;
		private readonly string lineTermination;

		public ReceiverSerialPort(SerialPort port, string lineTermination)
		{
			this.port = port;
			this.lineTermination = lineTermination;
		}

		public void WriteAscii(string text)
		{
			port.Write(text + lineTermination);
		}

		public void WriteBinary(byte[] data)
		{
			port.Write(data, 0, data.Length);
		}
	}
}
