/*
 * Connection entity whose constructor seeds fresh sync info with both the exchange and parameter
 * sync states at None. Its other members are plain auto-properties for the connection interface,
 * with no checks or defaults of their own.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Fsgs.DAL.Entities
{
	internal class ConnectionEntity : ConnectionWithSync, IConnection
	{
		public ConnectionEntity()
			: base()
		{
			// Replaces whatever sync info the base constructor left with a new object, so a newly
			// built connection starts with nothing marked as synced for either exchanges or
			// parameters.
			base.SyncInfo = new ConnectionSyncInfo()
			{
				ExchangesSyncState = SyncStates.None,
				ParametersSyncState = SyncStates.None,
			};
		}

		#region IConnection Members

		public ICompany Company
		{
			get;
			set;
		}
		
		public string Email
		{
			get;
			set;
		}

		public string Okpo
		{
			get;
			set;
		}

		public IDepartment Department
		{
			get;
			set;
		}

		public string DepartmentDivisionCode
		{
			get;
			set;
		}

		public bool CanExchangeMail
		{
			get;
			set;
		}

		public long LastSyncTransactionNumber
		{
			get;
			set;
		}

		public long LastSyncExchangeNumber
		{
			get;
			set;
		}

		public string SyncConnectionIdentifier
		{
			get;
			set;
		}

		public bool IsMain
		{
			get;
			set;
		}

		public string Comment
		{
            get;
            set;
		}

		public CryptMode CryptMode
		{
			get;
			set;
		}
        public bool ConnectionRegistered
        {
            get;
            set;
        }

        public string AdditionalRegistrationMessage
        {
            get;
            set;
        }
		#endregion
	}
}
