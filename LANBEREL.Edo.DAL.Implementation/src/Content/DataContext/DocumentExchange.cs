/*
 * Maps one row of dbo.Edo_DocumentExchange so LINQ to SQL can load, track and save it. Scalar
 * properties raise PropertyChanging before and PropertyChanged after each real change. Foreign-key
 * scalars refuse direct changes once their reference is loaded or assigned, and the reference
 * setters keep the parent's DocumentExchanges collection and the key field in step. Each exchange
 * belongs to one Connection and optionally one contracting party, and owns Transaction and
 * HistoryRecord rows linked by their DocumentExchangeID.
 */
using System;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.ComponentModel;
using System.Collections.Generic;

namespace LANBEREL.Edo.DAL.Implementation.Content.DataContext
{
	[Table(Name="dbo.Edo_DocumentExchange")]
    public class DocumentExchange : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every instance, because PropertyChanging is always raised with an empty
		/// property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;

		private long _ConnectionID;
		
		private System.DateTime _CreateDate;
		
		private System.Nullable<System.DateTime> _StartDate;
		
		private System.Nullable<System.DateTime> _FinishDate;
		
		private byte _Status;
		
		private byte _Type;

        private System.Nullable<long> _ContractingPartyID;

		private string _ExchangeID;

		private string _Identifier;
	
		private string _GroupExchangeIdentifier;

        private bool _IsSynchronized;

		private EntitySet<Transaction> _Transactions;
		
		private EntitySet<HistoryRecord> _HistoryRecords;
		
		private EntityRef<Connection> _Connection;

		private EntityRef<Edo_ContractingParty> _Edo_ContractingParty;

		public DocumentExchange()
		{
			// The attach and detach delegates run as children are added or removed, and set each
			// child's DocumentExchange reference to match.
			this._Transactions = new EntitySet<Transaction>(new Action<Transaction>(this.attach_Transactions), new Action<Transaction>(this.detach_Transactions));
			this._HistoryRecords = new EntitySet<HistoryRecord>(new Action<HistoryRecord>(this.attach_HistoryRecords), new Action<HistoryRecord>(this.detach_HistoryRecords));
			this._Connection = default(EntityRef<Connection>);
			this._Edo_ContractingParty = default(EntityRef<Edo_ContractingParty>);
		}

        /// <summary>
        /// The database generates the key and AutoSync.OnInsert copies it back after insert, so a
        /// new exchange reports ID 0 until SubmitChanges.
        /// </summary>
        [Column(Storage = "_ID", AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public long ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// Equal values raise no events, so the DataContext sees no change for them;
				// PropertyChanging precedes the write so the tracker can keep the original value.
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[Column(Storage="_ConnectionID", DbType="BigInt NOT NULL")]
		public long ConnectionID
		{
			get
			{
				return this._ConnectionID;
			}
			set
			{
				if ((this._ConnectionID != value))
				{
					// Throws ForeignKeyReferenceAlreadyHasValueException once Connection is loaded
					// or assigned, so the key cannot drift from the reference; change the
					// Connection property instead.
					if (this._Connection.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ConnectionID = value;
					this.SendPropertyChanged("ConnectionID");
				}
			}
		}
		
		[Column(Storage="_CreateDate", DbType="DateTime NOT NULL")]
		public System.DateTime CreateDate
		{
			get
			{
				return this._CreateDate;
			}
			set
			{
				if ((this._CreateDate != value))
				{
					this.SendPropertyChanging();
					this._CreateDate = value;
					this.SendPropertyChanged("CreateDate");
				}
			}
		}
		
		/// <summary>
		/// StartDate and FinishDate stay null until set; nothing here orders them against
		/// CreateDate or against each other.
		/// </summary>
		[Column(Storage="_StartDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> StartDate
		{
			get
			{
				return this._StartDate;
			}
			set
			{
				if ((this._StartDate != value))
				{
					this.SendPropertyChanging();
					this._StartDate = value;
					this.SendPropertyChanged("StartDate");
				}
			}
		}
		
		[Column(Storage="_FinishDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> FinishDate
		{
			get
			{
				return this._FinishDate;
			}
			set
			{
				if ((this._FinishDate != value))
				{
					this.SendPropertyChanging();
					this._FinishDate = value;
					this.SendPropertyChanged("FinishDate");
				}
			}
		}
		
		/// <summary>
		/// Status and Type are raw bytes mapped to tinyint columns, so each holds 0 to 255 with no
		/// meaning enforced here.
		/// </summary>
		[Column(Storage="_Status", DbType="TinyInt NOT NULL")]
		public byte Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				if ((this._Status != value))
				{
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
				}
			}
		}
		
		[Column(Storage="_Type", DbType="TinyInt NOT NULL")]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
				}
			}
		}

        /// <summary>
        /// Unlike ConnectionID, this key is nullable, so an exchange may exist without a
        /// contracting party; it carries the same guard against changes once the reference is set.
        /// </summary>
        [Column(Storage = "_ContractingPartyID", DbType = "BigInt")]
        public System.Nullable<long> ContractingPartyID
		{
			get
			{
                return this._ContractingPartyID;
			}
			set
			{
                if ((this._ContractingPartyID != value))
				{
					if (this._Edo_ContractingParty.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
                    this._ContractingPartyID = value;
                    this.SendPropertyChanged("ContractingPartyID");
				}
			}
		}
		
		/// <summary>
		/// Required, and the column allows up to 36 characters; the setter checks neither rule.
		/// </summary>
		[Column(Storage="_ExchangeID", DbType="NVarChar(36) NOT NULL", CanBeNull=false)]
		public string ExchangeID
		{
			get
			{
				return this._ExchangeID;
			}
			set
			{
				if ((this._ExchangeID != value))
				{
					this.SendPropertyChanging();
					this._ExchangeID = value;
					this.SendPropertyChanged("ExchangeID");
				}
			}
		}
		
		[Column(Storage="_Identifier", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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

        [Column(Storage = "_GroupExchangeIdentifier", DbType = "NVarChar(50) NOT NULL")]
		public string GroupExchangeIdentifier
		{
			get
			{
				return this._GroupExchangeIdentifier;
			}
			set
			{
				if ((this._GroupExchangeIdentifier != value))
				{
					this.SendPropertyChanging();
					this._GroupExchangeIdentifier = value;
                    this.SendPropertyChanged("GroupExchangeIdentifier");
				}
			}
		}
        
        /// <summary>
        /// Maps to a non-null bit column, and a new exchange starts with false.
        /// </summary>
        [Column(Storage = "_IsSynchronized", DbType = "bit not null")]
        public bool IsSynchronized
        {
            get
            {
                return this._IsSynchronized;
            }
            set
            {
                if ((this._IsSynchronized != value))
                {
                    this.SendPropertyChanging();
                    this._IsSynchronized = value;
                    this.SendPropertyChanged("IsSynchronized");
                }
            }
        }

		/// <summary>
		/// Transaction rows point back through DocumentExchangeID; assigning a collection uses
		/// EntitySet.Assign, which refills the existing set so the callbacks still run.
		/// </summary>
		[Association(Name="DocumentExchange_Transaction", Storage="_Transactions", ThisKey="ID", OtherKey="DocumentExchangeID")]
		public EntitySet<Transaction> Transactions
		{
			get
			{
				return this._Transactions;
			}
			set
			{
				this._Transactions.Assign(value);
			}
		}
		
		[Association(Name="DocumentExchange_HistoryRecord", Storage="_HistoryRecords", ThisKey="ID", OtherKey="DocumentExchangeID")]
		public EntitySet<HistoryRecord> HistoryRecords
		{
			get
			{
				return this._HistoryRecords;
			}
			set
			{
				this._HistoryRecords.Assign(value);
			}
		}
		
		/// <summary>
		/// DeleteOnNull=true makes LINQ to SQL delete this exchange at the next SubmitChanges when
		/// Connection is set to null.
		/// </summary>
		[Association(Name="Connection_DocumentExchange", Storage="_Connection", ThisKey="ConnectionID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Connection Connection
		{
			get
			{
				return this._Connection.Entity;
			}
			set
			{
				Connection previousValue = this._Connection.Entity;
				if (((previousValue != value) 
							|| (this._Connection.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before Remove means any callback from the old
						// connection's collection that assigns Connection again finds no change
						// and does not recurse.
						this._Connection.Entity = null;
						previousValue.DocumentExchanges.Remove(this);
					}
					this._Connection.Entity = value;
					if ((value != null))
					{
						value.DocumentExchanges.Add(this);
						// Written to the field directly, because the ConnectionID setter would
						// throw now that the reference is assigned.
						this._ConnectionID = value.ID;
					}
					else
					{
						// The key drops to 0 here, and with DeleteOnNull the row is deleted at
						// submit.
						this._ConnectionID = default(long);
					}
					this.SendPropertyChanged("Connection");
				}
			}
		}

        [Association(Name = "Edo_ContractingParty_DocumentExchange", Storage = "_Edo_ContractingParty", ThisKey = "ContractingPartyID", OtherKey = "ID", IsForeignKey = true)]
        public Edo_ContractingParty Edo_ContractingParty
		{
			get
			{
                return this._Edo_ContractingParty.Entity;
			}
			set
			{
                Edo_ContractingParty previousValue = this._Edo_ContractingParty.Entity;
				// This lets null through on an unloaded reference. ContractingPartyID is then
				// reset to null and the reference counts as assigned.
				if (((previousValue != value) 
							|| (this._Edo_ContractingParty.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
                        this._Edo_ContractingParty.Entity = null;
                        previousValue.DocumentExchanges.Remove(this);
					}
                    this._Edo_ContractingParty.Entity = value;
					if ((value != null))
					{
                        value.DocumentExchanges.Add(this);
                        this._ContractingPartyID = value.ID;
					}
					else
					{
                        // Because this key is nullable, clearing the party leaves it null rather
                        // than 0.
                        this._ContractingPartyID = default(System.Nullable<long>);
					}
					this.SendPropertyChanged("Edo_ContractingParty");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Listeners learn only that the entity is about to change, since the shared arguments
		/// carry no property name.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Run by _Transactions when a Transaction is added, so that Transaction's DocumentExchange
		/// points at this exchange.
		/// </summary>
		private void attach_Transactions(Transaction entity)
		{
			this.SendPropertyChanging();
			entity.DocumentExchange = this;
		}
		
		private void detach_Transactions(Transaction entity)
		{
			this.SendPropertyChanging();
			entity.DocumentExchange = null;
		}
		
		private void attach_HistoryRecords(HistoryRecord entity)
		{
			this.SendPropertyChanging();
			entity.DocumentExchange = this;
		}
		
		/// <summary>
		/// Run by _HistoryRecords when a record is removed, clearing that record's DocumentExchange
		/// reference.
		/// </summary>
		private void detach_HistoryRecords(HistoryRecord entity)
		{
			this.SendPropertyChanging();
			entity.DocumentExchange = null;
		}
	}
}
