/*
 * Two script commands for a receiver port: one writes a fixed byte block that is decoded from hex
 * once, at construction, and the other pauses the thread that runs the script.
 */
using System;
using System.Threading;
using TalriTiaAppUtilities.Converters;


namespace WelleVia.Remote.Receiver
{
	public class ReceiverBinaryCommand : IReceiverScriptCommand
	{
		private byte[] binaryResetMessage;

		public ReceiverBinaryCommand(string binaryDataInHexString)
		{
			binaryResetMessage = HexConverter.HexStringToByteArray(binaryDataInHexString);
		}

		public void Invoke(IReceiverSerialPort port)
		{
			port.WriteBinary(binaryResetMessage);
		}
	}

	public class SleepCommand : IReceiverScriptCommand
	{
		private TimeSpan timeToSleep;

		public SleepCommand(TimeSpan timeToSleep)
		{
			this.timeToSleep = timeToSleep;
		}

		public void Invoke(IReceiverSerialPort port)
		{
			// Blocks the thread that runs the script and does not touch the port.
			Thread.Sleep(timeToSleep);
		}
	}
}
