using System;

namespace WelleVia.Remote.Connection
{
	/// <summary>
	/// One known connection: a name and a device address, with its selected and active flags.
	/// The address is either a resource ("TCPIP0::host::INSTR", "USB0::...", "GPIB0::...",
	/// "RAW::host" for the raw socket) or a bare host name, taken as a network address.
	/// </summary>
	public class ConnectionInfo
	{
		/// <summary>
		/// Separates the fields of one serialized entry; it differs from the manager's entry
		/// separator.
		/// </summary>
		private static readonly string[] FieldSeparators = new[] { "<cmf>" };
		private const string ResourceSeparator = "::";

		private string _name;
		private string _address;
		private bool _selected;
		private bool _active;

		public ConnectionInfo( )
			: this( String.Empty, String.Empty )
		{
		}

		public ConnectionInfo( string name, string address )
		{
			_name = name ?? String.Empty;
			_address = address ?? String.Empty;
		}

		public string GetName( )
		{
			return _name;
		}

		public string GetAddress( )
		{
			return _address;
		}

		public void Select( bool select )
		{
			_selected = select;
		}

		public bool IsSelected( )
		{
			return _selected;
		}

		public void Activate( bool activate )
		{
			_active = activate;
		}

		public void Deactivate( )
		{
			_active = false;
		}

		public bool IsActive( )
		{
			return _active;
		}

		/// <summary>
		/// Name, address and both flags in one line; UnSerialize reads it back.
		/// </summary>
		public string Serialize( )
		{
			return String.Join( FieldSeparators[0], _name, _address, _selected ? "1" : "0", _active ? "1" : "0" );
		}

		/// <summary>
		/// False, leaving this entry unchanged, when the text has not four fields or no address.
		/// </summary>
		public bool UnSerialize( string stream )
		{
			if ( String.IsNullOrEmpty( stream ) )
				return false;

			var parts = stream.Split( FieldSeparators, StringSplitOptions.None );
			if ( parts.Length != 4 || String.IsNullOrEmpty( parts[1] ) )
				return false;

			_name = parts[0];
			_address = parts[1];
			_selected = parts[2] == "1";
			_active = parts[3] == "1";
			return true;
		}

		/// <summary>
		/// Type by the resource prefix (GPIB, USB, TCPIP, RAW, case ignored); a bare host name is a
		/// network address; an empty one is Undefined.
		/// </summary>
		public static AddressType GetAddressType( string rsrc )
		{
			string remote;
			return GetAddressPath( rsrc, out remote );
		}

		/// <summary>
		/// Gives the type and, in remote, the address without the board prefix and the "::INSTR"
		/// suffix: "TCPIP0::10.0.0.5::INSTR" gives Tcp and "10.0.0.5", "RAW::10.0.0.5" gives Raw and
		/// "10.0.0.5".
		/// </summary>
		public static AddressType GetAddressPath( string rsrc, out string remote )
		{
			remote = String.Empty;
			if ( String.IsNullOrEmpty( rsrc ) || rsrc.Trim( ).Length == 0 )
				return AddressType.Undefined;

			string address = rsrc.Trim( );
			int sep = address.IndexOf( ResourceSeparator, StringComparison.Ordinal );
			if ( sep < 0 )
			{
				remote = address;
				return AddressType.Tcp;
			}

			// The board number after the prefix ("TCPIP0", "GPIB1") is not part of the type.
			string prefix = address.Substring( 0, sep ).TrimEnd( '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' ).ToUpperInvariant( );
			AddressType type = AddressType.Undefined;
			foreach ( AddressType t in Enum.GetValues( typeof( AddressType ) ) )
			{
				if ( t != AddressType.Undefined && t.GetStringId( ) == prefix )
					type = t;
			}
			if ( type == AddressType.Undefined )
				return AddressType.Undefined;

			string path = address.Substring( sep + ResourceSeparator.Length );
			const string instrSuffix = ResourceSeparator + "INSTR";
			if ( path.EndsWith( instrSuffix, StringComparison.OrdinalIgnoreCase ) )
				path = path.Substring( 0, path.Length - instrSuffix.Length );
			remote = path;
			return type;
		}

		/// <summary>
		/// Makes a resource of what a user typed: a resource is kept; a serial
		/// port ("COM3") becomes "ASRL3::INSTR"; a host name becomes "TCPIP0::host::INSTR".
		/// </summary>
		public static string FormatAddress( string address, bool isSerial )
		{
			string text = ( address ?? String.Empty ).Trim( );
			if ( text.Length == 0 )
				return text;

			if ( text.Contains( ResourceSeparator ) )
				return text;

			if ( isSerial )
			{
				string port = text.ToUpperInvariant( ).StartsWith( "COM" ) ? text.Substring( 3 ) : text;
				return String.Format( "ASRL{0}::INSTR", port );
			}

			return String.Format( "TCPIP0::{0}::INSTR", text );
		}
	}
}
