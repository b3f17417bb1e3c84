/*
 * Describes a connection to a company: its registration number, e-mail, mail and SEDO permissions,
 * disabled and registered flags, and the last synchronised transaction and exchange numbers. Its
 * sync state comes from ConnectionWithSync and is set afresh in the constructor.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Pribevio.DAL.Entities
{
	public class ConnectionEntity : ConnectionWithSync, IConnection
	{
		protected ICompany _company;
		protected string _regNumber;
		public ConnectionEntity()
		{
			// Both sync states start as None (not synced), so a newly created connection is picked up by
			// the first synchronization.
			SyncInfo = new ConnectionSyncInfo()
						{
							ParametersSyncState = Infrastructure.DAL.Enums.SyncStates.None,
							ExchangesSyncState = Infrastructure.DAL.Enums.SyncStates.None
						};
		}
		public ICompany Company
		{
			get
			{
				return _company;
			}
			set
			{
				_company = value;
			}
		}
		public string RegNumber
		{
			get
			{
				return _regNumber;
			}
			set
			{
				_regNumber = value;
			}
		}
		public string Email { get; set; }
		public bool CanExchangeMail { get; set; }
		/// <summary>
		/// Transactions and exchanges keep separate counters, and both start at zero (the default
		/// for long) on a new connection.
		/// </summary>
		public long LastSyncTransactionNumber { get; set; }
		public long LastSyncExchangeNumber { get; set; }
		public bool IsDisabled { get; set; }
		public bool ConnectionRegistered { get; set; }
		public string AdditionalRegistrationMessage { get; set; }
        public bool CanSedoRequest { get; set; }

    }
}
