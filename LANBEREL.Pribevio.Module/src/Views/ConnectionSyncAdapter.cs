/*
 * Exposes a connection's registration number and its sync states and dates as bindable properties,
 * reading every value from the connection on each get.
 */
using System;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Pribevio.Module.Views
{
	/// <summary>
	/// Read-only view of a connection's sync state for display; values are read live from the
	/// connection.
	/// </summary>
	public class ConnectionSyncAdapter : PropertyChangedObject
	{
		private readonly IConnection _connection;

		public ConnectionSyncAdapter(IConnection connection)
		{
			_connection = connection;
		}

		public IConnection AdaptedItem
		{
			get { return _connection; }
		}

		public string RegNumber
		{
			get { return _connection.RegNumber; }
		}

		public SyncStates ConnectionSyncState
		{
			// Each sync getter dereferences SyncInfo, so it must be set on the connection; none of
			// these getters raise PropertyChanged.
			get { return _connection.SyncInfo.ParametersSyncState; }
		}

		public DateTime? LastSyncDate
		{
			get { return _connection.SyncInfo.LastParametersSyncDate; }
		}

		public SyncStates ExchangesSyncState
		{
			get { return _connection.SyncInfo.ExchangesSyncState; }
		}

		public DateTime? LastExchangesSyncDate
		{
			get { return _connection.SyncInfo.LastExchangesSyncDate; }
		}
	}
}
