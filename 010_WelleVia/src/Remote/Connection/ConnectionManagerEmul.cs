/*
 * Runs the connection manager without a VISA manager: it reports VISA as installed and answers
 * every scan with the same three unnamed connections.
 */
using System;
using System.Collections.Generic;


namespace WelleVia.Remote.Connection
{
	internal class ConnectionManagerEmul : ConnectionManagerImpl
	{
		/// <summary>
		/// Passing null works because both overrides below avoid the VISA manager.
		/// </summary>
		public ConnectionManagerEmul( )
			: base( null )
		{
		}

		public override bool IsVisaInstalled( )
		{
			return true;		// VISA IS OK
		}

		protected override List<ConnectionInfo> ScanSystem( )
		{
			var list = new List<ConnectionInfo>
				{
					new ConnectionInfo( String.Empty, "192.168.0.1" ),
					new ConnectionInfo( String.Empty, "USB0::0x1234::0x5678::0123456789::INSTR" ),
					new ConnectionInfo( String.Empty, "GPIB0::1::0::INSTR" ),
				};

			return list;
		}
	}
}
