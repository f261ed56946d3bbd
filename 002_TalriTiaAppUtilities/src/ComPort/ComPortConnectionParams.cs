using System;
using System.IO.Ports;
using System.Text;

namespace TalriTiaAppUtilities.ComPort
{
	/// <summary>
	/// COM port connection parameters.
	/// </summary>
	public class ComPortConnectionParams
	{
		/// <summary>
		/// The COM port.
		/// </summary>
		public readonly string Port;

		/// <summary>
		/// Settings to use for the COM port.
		/// </summary>
		public readonly ComPortSettings Settings;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="port">
		/// The port.
		/// </param>
		/// <param name="settings">
		/// Settings to use for the COM port.
		/// </param>
		public ComPortConnectionParams(
			string port,
			ComPortSettings settings)
		{
			if (string.IsNullOrEmpty(port))
				throw new ArgumentException("port");
			if (settings == null)
				throw new ArgumentNullException("settings");

			this.Port = port;
			// Settings are cloned so later changes by the caller do not alter these parameters.
			this.Settings = settings.Clone();
		}

		/// <summary>
		/// Create an instance of SerialPort configured according to given connection params.
		/// </summary>
		/// <returns>
		/// Configured SerialPort instance.
		/// </returns>
		public SerialPort CreateConfiguredSerialPort()
		{
			SerialPort port = new SerialPort(this.Port);
			// Code page 28591 maps each byte to one char one-to-one, so binary data passes through
			// unchanged.
			port.Encoding = Encoding.GetEncoding(28591);	// Empirically found out that this works
			this.Settings.Apply(port);
			return port;
		}
	}
}
