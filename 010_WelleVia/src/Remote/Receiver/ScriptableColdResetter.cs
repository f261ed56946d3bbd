/*
 * Runs a parsed cold-restart script on a serial port. After a fixed one-second pause, the commands
 * run in list order through a wrapper that appends the ASCII line termination. The port is opened
 * first whenever it is found closed.
 */
using System.IO.Ports;
using System.Threading;
using System.Collections.Generic;

namespace WelleVia.Remote.Receiver
{
	public class ScriptableColdResetter : IReceiverColdRestartPlugin
	{
		private readonly string lineTermination;
		private readonly IList<IReceiverScriptCommand> commands;

		public ScriptableColdResetter(IList<IReceiverScriptCommand> commands, string asciiCommandsLineTermination)
		{
			this.commands = commands;
			lineTermination = asciiCommandsLineTermination;
		}

		#region IReceiverColdRestartPlugin Members

		public void Invoke(SerialPort coldStartPort)
		{
			Thread.Sleep(1000);

			var serialPort = new ReceiverSerialPort(coldStartPort, lineTermination);

			foreach (IReceiverScriptCommand command in commands)
			{
				if (!coldStartPort.IsOpen)
					coldStartPort.Open();

				command.Invoke(serialPort);
			}
		}

		#endregion
	}
}
