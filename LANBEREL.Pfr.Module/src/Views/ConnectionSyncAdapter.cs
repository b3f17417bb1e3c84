/*
 * Wraps a connection to show its sync status. Each property reads the registration number, or the
 * parameter and exchange sync states and dates, straight from the connection and its SyncInfo on
 * every get, so nothing is cached.
 */
using System;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Pfr.Module.Views
{
	public class ConnectionSyncAdapter : PropertyChangedObject
	{
		private IConnection _connection;

		public ConnectionSyncAdapter(IConnection connection)
		{
			_connection = connection;
		}

		public string RegNumber{get{
			return _connection.RegistrationNumber;
		}}

		public SyncStates ConnectionSyncState{
			get
			{
				return _connection.SyncInfo.ParametersSyncState;
			}
		}

		public DateTime? LastSyncDate{
			get {
				return _connection.SyncInfo.LastParametersSyncDate;
			}
		}

		public SyncStates ExchangesSyncState
		{
			get
			{
				return _connection.SyncInfo.ExchangesSyncState;
			}
		}

		public DateTime? LastExchangesSyncDate
		{
			get
			{
				return _connection.SyncInfo.LastExchangesSyncDate;
			}
		}

		public IConnection GetAdaptedItem()
		{
			return _connection;
		}
		public void RaisePropChanges()
		{
			// An empty property name tells WPF bindings that every property changed, so all five
			// values are reread at once after the sync info changes.
			RaisePropertyChanged("");
		}
	}
}
