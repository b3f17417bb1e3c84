/*
 * Maps one row of the dbo.Company table to a LINQ to SQL entity. Each column setter raises
 * PropertyChanging before it writes and PropertyChanged after it writes, and does so only when the
 * value really changes, which lets a DataContext track edits without snapshotting every loaded
 * row. The two child collections, Connections and CompanyUsers, are EntitySets whose attach and
 * detach callbacks set the child's Company back reference, so adding or removing a child keeps
 * both sides of the link in step. GetFlags tests bits of the Flags column against a CompanyFlags
 * mask.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Talrefen.DAL.Implementation.DataContext
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Company")]
	internal class Company : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every instance and every property. PropertyChanging is always raised with an
		/// empty property name, so a listener learns only that this entity is about to change, not
		/// which column.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing fields are named in each column's Storage setting, so LINQ to SQL writes loaded
		/// values straight into them. Materializing a row therefore bypasses the setters and raises
		/// no change events.
		/// </summary>
		private long _ID;
		
		private string _Identifier;
		
		private string _CompanyFullName;
		
		private string _FirstName;
		
		private string _MiddleName;
		
		private string _LastName;
		
		private string _CompanyShortName;
		
		private string _CompanyNameComment;
		
		/// <summary>
		/// Bit mask stored in a BigInt column and read by GetFlags; individual bits are only
		/// meaningful through CompanyFlags.
		/// </summary>
		private long _Flags;
		
		private string _Inn;
		
		private string _Ogrn;
		
		private string _CeoThumbprint;
		
		/// <summary>
		/// Stored as a plain int; nothing in this class limits it to a set of values.
		/// </summary>
		private int _TaxpayerType;
		
		private string _PhoneNumber;
		
		/// <summary>
		/// Holds a BigInt value, not text, and is null when the column is NULL.
		/// </summary>
		private System.Nullable<long> _Address;
		
		private string _OKVED;
		
		private string _OKTMO;
		
		private string _OKATO;
		
		private string _OKOPF2;
		
		private string _OKOPF5;
		
		private string _OKFS;
		
		private string _OKOGU;
		
		private string _OKDP;
		
		private bool _CanAutoExchangeMail;
		
		private int _SyncState;
		
		private string _SyncIdentifier;
		
		private System.Nullable<System.DateTime> _LastSyncDate;
		
		private bool _IsAllowSync;
		
		private string _RepresentedByIdentifier;
		
		private string _SubordinationCode;
		
		private System.Nullable<long> _GroupID;
		
		private string _Email;
		
		/// <summary>
		/// Created in the constructor with attach and detach callbacks and never replaced, so the
		/// callbacks stay wired for the entity's lifetime.
		/// </summary>
		private EntitySet<Connection> _Connections;
		
		private EntitySet<CompanyUser> _CompanyUsers;
	    /// <summary>
	    /// With all = true, every bit in the mask must be set; otherwise any one set bit is enough.
	    /// Example: Flags = 5 (0101) and mask = 6 (0110) give 5 &amp; 6 = 4, so all is false (4 !=
	    /// 6) and any is true (4 != 0). A zero mask returns true for all and false for any.
	    /// </summary>
	    public bool GetFlags(CompanyFlags flags, bool all)
	    {
	        if (all)
	        {
	            return (Flags & (long)flags) == ((long)flags);
	        }
	        else
	        {
	            return (Flags & (long)flags) != 0;
	        }
	    }

	    /// <summary>
	    /// EntitySet calls the first delegate when an entity is added to the set and the second
	    /// when one is removed. These callbacks are what sets the child's Company reference.
	    /// </summary>
	    public Company()
		{
			this._Connections = new EntitySet<Connection>(new Action<Connection>(this.attach_Connections), new Action<Connection>(this.detach_Connections));
			this._CompanyUsers = new EntitySet<CompanyUser>(new Action<CompanyUser>(this.attach_CompanyUsers), new Action<CompanyUser>(this.detach_CompanyUsers));
		}
		
		/// <summary>
		/// IsDbGenerated makes LINQ to SQL read the key back after an insert, so it stays 0 until
		/// SubmitChanges inserts the row. UpdateCheck.Never keeps it out of the optimistic
		/// concurrency check. Columns without an UpdateCheck setting use the LINQ to SQL default
		/// and are compared against their original values on update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="bigint", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public long ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// The equality test means assigning the same value raises no events and does not
				// mark the entity as modified.
				if ((this._ID != value))
				{
					// PropertyChanging has to fire before the field is written so the change
					// tracker can capture the original value. Reversing the order would lose the
					// original value used for concurrency checks.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// Mapped as NOT NULL with CanBeNull=false, so submitting a null here fails. TalrefenDataContext
		/// also uses this value to build document file paths.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Identifier", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Identifier
		{
			get
			{
				return this._Identifier;
			}
			set
			{
				if ((this._Identifier != value))
				{
					this.SendPropertyChanging();
					this._Identifier = value;
					this.SendPropertyChanged("Identifier");
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(500); null is stored as NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompanyFullName", DbType="NVarChar(500)")]
		public string CompanyFullName
		{
			get
			{
				return this._CompanyFullName;
			}
			set
			{
				if ((this._CompanyFullName != value))
				{
					this.SendPropertyChanging();
					this._CompanyFullName = value;
					this.SendPropertyChanged("CompanyFullName");
				}
			}
		}
		
		/// <summary>
		/// The name parts below (first, middle, last) are separate nullable NVarChar(50) columns,
		/// and no code here fills or checks them together with the company names.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstName", DbType="NVarChar(50)")]
		public string FirstName
		{
			get
			{
				return this._FirstName;
			}
			set
			{
				if ((this._FirstName != value))
				{
					this.SendPropertyChanging();
					this._FirstName = value;
					this.SendPropertyChanged("FirstName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MiddleName", DbType="NVarChar(50)")]
		public string MiddleName
		{
			get
			{
				return this._MiddleName;
			}
			set
			{
				if ((this._MiddleName != value))
				{
					this.SendPropertyChanging();
					this._MiddleName = value;
					this.SendPropertyChanged("MiddleName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastName", DbType="NVarChar(50)")]
		public string LastName
		{
			get
			{
				return this._LastName;
			}
			set
			{
				if ((this._LastName != value))
				{
					this.SendPropertyChanging();
					this._LastName = value;
					this.SendPropertyChanged("LastName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompanyShortName", DbType="NVarChar(500)")]
		public string CompanyShortName
		{
			get
			{
				return this._CompanyShortName;
			}
			set
			{
				if ((this._CompanyShortName != value))
				{
					this.SendPropertyChanging();
					this._CompanyShortName = value;
					this.SendPropertyChanged("CompanyShortName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompanyNameComment", DbType="NVarChar(100)")]
		public string CompanyNameComment
		{
			get
			{
				return this._CompanyNameComment;
			}
			set
			{
				if ((this._CompanyNameComment != value))
				{
					this.SendPropertyChanging();
					this._CompanyNameComment = value;
					this.SendPropertyChanged("CompanyNameComment");
				}
			}
		}
		
		/// <summary>
		/// BigInt NOT NULL needs no CanBeNull flag because long cannot hold null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Flags", DbType="BigInt NOT NULL")]
		public long Flags
		{
			get
			{
				return this._Flags;
			}
			set
			{
				if ((this._Flags != value))
				{
					this.SendPropertyChanging();
					this._Flags = value;
					this.SendPropertyChanged("Flags");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false together with NOT NULL means a null value fails on submit. The column is
		/// limited to 12 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Inn", DbType="NVarChar(12) NOT NULL", CanBeNull=false)]
		public string Inn
		{
			get
			{
				return this._Inn;
			}
			set
			{
				if ((this._Inn != value))
				{
					this.SendPropertyChanging();
					this._Inn = value;
					this.SendPropertyChanged("Inn");
				}
			}
		}
		
		/// <summary>
		/// Same rule as Inn: not null and limited to 15 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ogrn", DbType="NVarChar(15) NOT NULL", CanBeNull=false)]
		public string Ogrn
		{
			get
			{
				return this._Ogrn;
			}
			set
			{
				if ((this._Ogrn != value))
				{
					this.SendPropertyChanging();
					this._Ogrn = value;
					this.SendPropertyChanged("Ogrn");
				}
			}
		}
		
		/// <summary>
		/// Nullable, up to 40 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CeoThumbprint", DbType="NVarChar(40)")]
		public string CeoThumbprint
		{
			get
			{
				return this._CeoThumbprint;
			}
			set
			{
				if ((this._CeoThumbprint != value))
				{
					this.SendPropertyChanging();
					this._CeoThumbprint = value;
					this.SendPropertyChanged("CeoThumbprint");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxpayerType", DbType="Int NOT NULL")]
		public int TaxpayerType
		{
			get
			{
				return this._TaxpayerType;
			}
			set
			{
				if ((this._TaxpayerType != value))
				{
					this.SendPropertyChanging();
					this._TaxpayerType = value;
					this.SendPropertyChanged("TaxpayerType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PhoneNumber", DbType="NVarChar(50)")]
		public string PhoneNumber
		{
			get
			{
				return this._PhoneNumber;
			}
			set
			{
				if ((this._PhoneNumber != value))
				{
					this.SendPropertyChanging();
					this._PhoneNumber = value;
					this.SendPropertyChanged("PhoneNumber");
				}
			}
		}
		
		/// <summary>
		/// The setter compares with a lifted != on long?, so setting null when the value is already
		/// null raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Address", DbType="BigInt")]
		public System.Nullable<long> Address
		{
			get
			{
				return this._Address;
			}
			set
			{
				if ((this._Address != value))
				{
					this.SendPropertyChanging();
					this._Address = value;
					this.SendPropertyChanged("Address");
				}
			}
		}
		
		/// <summary>
		/// This column and the similar ones after it are nullable strings whose maximum lengths
		/// come from their DbType, from 2 to 12 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKVED", DbType="NVarChar(8)")]
		public string OKVED
		{
			get
			{
				return this._OKVED;
			}
			set
			{
				if ((this._OKVED != value))
				{
					this.SendPropertyChanging();
					this._OKVED = value;
					this.SendPropertyChanged("OKVED");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKTMO", DbType="NVarChar(11)")]
		public string OKTMO
		{
			get
			{
				return this._OKTMO;
			}
			set
			{
				if ((this._OKTMO != value))
				{
					this.SendPropertyChanging();
					this._OKTMO = value;
					this.SendPropertyChanged("OKTMO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKATO", DbType="NVarChar(11)")]
		public string OKATO
		{
			get
			{
				return this._OKATO;
			}
			set
			{
				if ((this._OKATO != value))
				{
					this.SendPropertyChanging();
					this._OKATO = value;
					this.SendPropertyChanged("OKATO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKOPF2", DbType="NVarChar(2)")]
		public string OKOPF2
		{
			get
			{
				return this._OKOPF2;
			}
			set
			{
				if ((this._OKOPF2 != value))
				{
					this.SendPropertyChanging();
					this._OKOPF2 = value;
					this.SendPropertyChanged("OKOPF2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKOPF5", DbType="NVarChar(5)")]
		public string OKOPF5
		{
			get
			{
				return this._OKOPF5;
			}
			set
			{
				if ((this._OKOPF5 != value))
				{
					this.SendPropertyChanging();
					this._OKOPF5 = value;
					this.SendPropertyChanged("OKOPF5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKFS", DbType="NVarChar(2)")]
		public string OKFS
		{
			get
			{
				return this._OKFS;
			}
			set
			{
				if ((this._OKFS != value))
				{
					this.SendPropertyChanging();
					this._OKFS = value;
					this.SendPropertyChanged("OKFS");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKOGU", DbType="NVarChar(7)")]
		public string OKOGU
		{
			get
			{
				return this._OKOGU;
			}
			set
			{
				if ((this._OKOGU != value))
				{
					this.SendPropertyChanging();
					this._OKOGU = value;
					this.SendPropertyChanged("OKOGU");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKDP", DbType="NVarChar(12)")]
		public string OKDP
		{
			get
			{
				return this._OKDP;
			}
			set
			{
				if ((this._OKDP != value))
				{
					this.SendPropertyChanging();
					this._OKDP = value;
					this.SendPropertyChanged("OKDP");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to a non-nullable bool; a new entity submits false unless it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CanAutoExchangeMail", DbType="Bit NOT NULL")]
		public bool CanAutoExchangeMail
		{
			get
			{
				return this._CanAutoExchangeMail;
			}
			set
			{
				if ((this._CanAutoExchangeMail != value))
				{
					this.SendPropertyChanging();
					this._CanAutoExchangeMail = value;
					this.SendPropertyChanged("CanAutoExchangeMail");
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL; no values are defined here, so the meaning of each number lives elsewhere.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SyncState", DbType="Int NOT NULL")]
		public int SyncState
		{
			get
			{
				return this._SyncState;
			}
			set
			{
				if ((this._SyncState != value))
				{
					this.SendPropertyChanging();
					this._SyncState = value;
					this.SendPropertyChanged("SyncState");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SyncIdentifier", DbType="NVarChar(50)")]
		public string SyncIdentifier
		{
			get
			{
				return this._SyncIdentifier;
			}
			set
			{
				if ((this._SyncIdentifier != value))
				{
					this.SendPropertyChanging();
					this._SyncIdentifier = value;
					this.SendPropertyChanged("SyncIdentifier");
				}
			}
		}
		
		/// <summary>
		/// Nullable; a set value must fall within the SQL datetime range, which is narrower than
		/// .NET DateTime, so DateTime.MinValue cannot be stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastSyncDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> LastSyncDate
		{
			get
			{
				return this._LastSyncDate;
			}
			set
			{
				if ((this._LastSyncDate != value))
				{
					this.SendPropertyChanging();
					this._LastSyncDate = value;
					this.SendPropertyChanged("LastSyncDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsAllowSync", DbType="Bit NOT NULL")]
		public bool IsAllowSync
		{
			get
			{
				return this._IsAllowSync;
			}
			set
			{
				if ((this._IsAllowSync != value))
				{
					this.SendPropertyChanging();
					this._IsAllowSync = value;
					this.SendPropertyChanged("IsAllowSync");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RepresentedByIdentifier", DbType="NVarChar(50)")]
		public string RepresentedByIdentifier
		{
			get
			{
				return this._RepresentedByIdentifier;
			}
			set
			{
				if ((this._RepresentedByIdentifier != value))
				{
					this.SendPropertyChanging();
					this._RepresentedByIdentifier = value;
					this.SendPropertyChanged("RepresentedByIdentifier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubordinationCode", DbType="NVarChar(5)")]
		public string SubordinationCode
		{
			get
			{
				return this._SubordinationCode;
			}
			set
			{
				if ((this._SubordinationCode != value))
				{
					this.SendPropertyChanging();
					this._SubordinationCode = value;
					this.SendPropertyChanged("SubordinationCode");
				}
			}
		}
		
		/// <summary>
		/// Nullable BigInt; no association to a group entity is declared in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GroupID", DbType="BigInt")]
		public System.Nullable<long> GroupID
		{
			get
			{
				return this._GroupID;
			}
			set
			{
				if ((this._GroupID != value))
				{
					this.SendPropertyChanging();
					this._GroupID = value;
					this.SendPropertyChanged("GroupID");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.WhenChanged includes this column in the concurrency check only when this
		/// entity has modified it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email", DbType="nvarchar(256)", UpdateCheck=UpdateCheck.WhenChanged)]
		public string Email
		{
			get
			{
				return this._Email;
			}
			set
			{
				if ((this._Email != value))
				{
					this.SendPropertyChanging();
					this._Email = value;
					this.SendPropertyChanged("Email");
				}
			}
		}
		
		/// <summary>
		/// One-to-many link on Connection.CompanyID. Through TalrefenDataContext's load options, each
		/// loaded Connection brings its Company with it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_Connection", Storage="_Connections", ThisKey="ID", OtherKey="CompanyID")]
		public EntitySet<Connection> Connections
		{
			get
			{
				return this._Connections;
			}
			set
			{
				// Assign replaces the contents of the existing EntitySet instead of swapping the
				// instance, so the callbacks wired in the constructor stay in place.
				this._Connections.Assign(value);
			}
		}
		
		/// <summary>
		/// One-to-many link on CompanyUser.CompanyID, kept in step through attach_CompanyUsers and
		/// detach_CompanyUsers.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_CompanyUser", Storage="_CompanyUsers", ThisKey="ID", OtherKey="CompanyID")]
		public EntitySet<CompanyUser> CompanyUsers
		{
			get
			{
				return this._CompanyUsers;
			}
			set
			{
				this._CompanyUsers.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Uses the shared empty-name arguments and checks for null so it is harmless when nobody
		/// is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Unlike PropertyChanging, this event carries the property name and allocates new
		/// arguments on each call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Raises PropertyChanging on the company first, then sets the child's Company. The
		/// Connection.Company setter copies this company's ID into the connection's CompanyID.
		/// </summary>
		private void attach_Connections(Connection entity)
		{
			this.SendPropertyChanging();
			entity.Company = this;
		}
		
		/// <summary>
		/// Clearing Company makes the Connection setter reset its CompanyID to 0.
		/// </summary>
		private void detach_Connections(Connection entity)
		{
			this.SendPropertyChanging();
			entity.Company = null;
		}
		
		/// <summary>
		/// Same pattern for CompanyUser: marks this company as changing, then points the user row
		/// back at it.
		/// </summary>
		private void attach_CompanyUsers(CompanyUser entity)
		{
			this.SendPropertyChanging();
			entity.Company = this;
		}
		
		/// <summary>
		/// Clears the back reference on a CompanyUser taken out of the set.
		/// </summary>
		private void detach_CompanyUsers(CompanyUser entity)
		{
			this.SendPropertyChanging();
			entity.Company = null;
		}
	}
}
#pragma warning restore 1591
