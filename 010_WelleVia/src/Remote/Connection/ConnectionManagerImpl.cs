/*
 * Keeps manually added connections in a dictionary keyed by address and merges them with addresses
 * found by a VISA scan. Each entry carries its own selected and active flags, and the manager only
 * looks entries up by address and flips those flags. The whole set round-trips as text: Serialize
 * joins each entry's own form with a separator, and UnSerialize clears the set and rebuilds it
 * through Add, so empty and duplicate addresses are dropped.
 */
using TalriTiaNiVisa;
using System;
using System.Collections.Generic;
using System.Linq;


namespace WelleVia.Remote.Connection
{
	internal class ConnectionManagerImpl : IConnectionManager
	{
		private readonly NiVisaManager _visaManager;
		private readonly Dictionary<string, ConnectionInfo> _connections = new Dictionary<string, ConnectionInfo>( );
		/// <summary>
		/// Kept as an array so Split can take a multi-character separator; if an entry's serialized
		/// text contained it, UnSerialize would split that entry.
		/// </summary>
		private static readonly string[] Separators = new[] { "<cms>" };


		public ConnectionManagerImpl( NiVisaManager manager )
		{
			_visaManager = manager;
		}

		public virtual bool IsVisaInstalled()
		{
			return _visaManager.IsValid( );
		}

		public virtual void Add( ConnectionInfo info )
		{
			// Empty addresses and repeats are ignored without error, so the first entry stored for
			// an address wins.
			if ( !String.IsNullOrEmpty( info.GetAddress( ) ) && !_connections.ContainsKey( info.GetAddress( ) ) )
				_connections.Add( info.GetAddress( ), info );
		}

		public virtual void Remove( ConnectionInfo info )
		{
			if ( _connections.ContainsKey( info.GetAddress( ) ) )
				_connections.Remove( info.GetAddress( ) );
		}

		public virtual void Clear( )
		{
			_connections.Clear( );
		}

		/// <summary>
		/// Manual entries come first, and scanned entries are skipped when their address is already
		/// stored, so stored names and flags win; scan results themselves are never stored.
		/// </summary>
		public List<ConnectionInfo> GetList( bool scan )
		{
			var list = new List<ConnectionInfo>( );

			// add only manually added 
			foreach ( var info in _connections.Values )
				list.Add( info );

			// add what found
			if ( scan )
			{
				var newList = ScanSystem( );

				foreach ( var info in newList )
				{
					if ( !_connections.ContainsKey( info.GetAddress( ) ) )
						list.Add( info );
				}
			}

			return list;
		}

		public List<ConnectionInfo> GetSelectedList( )
		{
			var list = new List<ConnectionInfo>( );

			foreach ( var info in _connections.Values )
			{
				if ( info.IsSelected( ) )
					list.Add( info );
			}

			return list;
		}

		public ConnectionInfo GetActiveConnection( )
		{
			foreach ( var info in _connections.Values )
			{
				if ( info.IsActive( ) )
					return info;
			}

			// With no entry flagged active, the first stored entry is returned even though its
			// flag stays unset; null comes back only when nothing is stored.
			if ( _connections.Count > 0 )
				return _connections.Values.First( );

			return null;
		}

		public void SetActiveConnection( string address )
		{
			if ( !_connections.ContainsKey( address ) )
				return;

			// Clearing every flag first keeps at most one entry active.
			foreach ( var info in _connections.Values )
				info.Deactivate( );

			_connections[address].Activate( true );
		}

		public void Select( string address, bool select )
		{
			if ( !_connections.ContainsKey( address ) )
				return;

			_connections[address].Select( select );
		}

		public bool IsSelected( string address )
		{
			if ( !_connections.ContainsKey( address ) )
				return false;

			return _connections[address].IsSelected( );
		}

		public bool IsActive( string address )
		{
			if ( !_connections.ContainsKey( address ) )
				return false;

			return _connections[address].IsActive( );
		}

		public virtual string Serialize( )
		{
			string txt = String.Empty;

			foreach ( var info in _connections.Values )
			{
				if ( txt.Length > 0 )
					txt += Separators[0];

				txt += info.Serialize( );
			}

			return txt;
		}

		public virtual void UnSerialize( string stream )
		{
			_connections.Clear( );

			if ( String.IsNullOrEmpty( stream ) )
				return;

			// StringSplitOptions.None keeps empty pieces; each piece goes to
			// ConnectionInfo.UnSerialize and is dropped when that returns false.
			var parts = stream.Split( Separators, StringSplitOptions.None );

			foreach ( var part in parts )
			{
				var info = new ConnectionInfo( );
				if ( info.UnSerialize( part ) )
					Add( info );
			}
		}

		protected virtual List<ConnectionInfo> ScanSystem( )
		{
			var list = new List<ConnectionInfo>( );
			var addresses = _visaManager.Find( "(GPIB|USB|TCPIP)?*INSTR" );

			foreach ( var address in addresses )
				list.Add( new ConnectionInfo( String.Empty, address ) );

			return list;
		}

		private ConnectionInfo Find( string address )
		{
			if ( !_connections.ContainsKey( address ) )
				return null;

			return _connections[address];
		}

		/// <summary>
		/// Makes the selection and the active entry agree: with nothing selected, the active entry
		/// becomes selected; with a selection but no active entry, the first selected entry becomes
		/// active.
		/// </summary>
		public void SyncSelectedAndActiveItems( )
		{
			var active = GetActiveConnection( );
			var selected = GetSelectedList( );

			if ( selected.Count == 0 && active != null )
				active.Select( true );		// make it selected

			if ( selected.Count > 0 && active == null )
			{
				selected[0].Activate( true );		// make it active
				active = selected[0];
			}

			// GetActiveConnection may return the first entry without its active flag set, so the
			// flag is set here.
			if ( active != null && !active.IsActive( ) )
				active.Activate( true );
		}
	}
}
