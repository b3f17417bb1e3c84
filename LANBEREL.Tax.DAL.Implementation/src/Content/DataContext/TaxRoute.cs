/*
 * Maps one row of the Tax_Route table: identifying and tax fields, a sync counter, two flags, a
 * required link to a Connection, an optional link to a Store through ProcurationStoreID, and the
 * report templates that point at the route. Each reference setter keeps both ends in step: it
 * removes this route from the old parent's TaxRoutes, adds it to the new parent's, and copies the
 * parent's ID into the key field. Store's attach and detach callbacks call back into the Store
 * setter, and the order of steps inside that setter is what makes those nested calls end at once.
 */
#pragma warning disable 1591

namespace LANBEREL.Tax.DAL.Implementation.Content.DataContext
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Tax_Route")]
	internal class TaxRoute : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single instance serves every PropertyChanging event, so raising it allocates nothing;
		/// the property name it carries is always empty.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _Identifier;
		
		private long _ConnectionID;
		
		private string _Kpp;
		
		private string _TaxCode;
		
		private string _Comment;
		
		private long _LastSyncExchangeNumber;

		private bool _IsMain;

	    private bool _IsNotActive;
		
		private System.Nullable<long> _ProcurationStoreID;

		private EntitySet<ReportTemplate> _ReportTemplates;
		
		private EntityRef<Connection> _Connection;
		
		private EntityRef<Store> _Store;
		
		/// <summary>
		/// The set's callbacks are this route's attach and detach methods. Both references start
		/// empty, so ConnectionID and ProcurationStoreID can be set directly until a reference is
		/// loaded or assigned.
		/// </summary>
		public TaxRoute()
		{
			this._ReportTemplates = new EntitySet<ReportTemplate>(new Action<ReportTemplate>(this.attach_ReportTemplates), new Action<ReportTemplate>(this.detach_ReportTemplates));
			this._Connection = default(EntityRef<Connection>);
			this._Store = default(EntityRef<Store>);
		}
		
		/// <summary>
		/// The database assigns the ID on insert, and AutoSync.OnInsert copies it back after
		/// submit, so a new route reads 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConnectionID", DbType="BigInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					// With Connection loaded or assigned, changing only the key would contradict
					// it; the caller must assign Connection instead.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Kpp", DbType="NVarChar(9) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public string Kpp
		{
			get
			{
				return this._Kpp;
			}
			set
			{
				if ((this._Kpp != value))
				{
					this.SendPropertyChanging();
					this._Kpp = value;
					this.SendPropertyChanged("Kpp");
				}
			}
		}
		
		/// <summary>
		/// Kpp, TaxCode and Comment use UpdateCheck.Never, so they are left out of the optimistic
		/// concurrency check when the row is updated.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxCode", DbType="NVarChar(4) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string TaxCode
		{
			get
			{
				return this._TaxCode;
			}
			set
			{
				if ((this._TaxCode != value))
				{
					this.SendPropertyChanging();
					this._TaxCode = value;
					this.SendPropertyChanged("TaxCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(60) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Comment
		{
			get
			{
				return this._Comment;
			}
			set
			{
				if ((this._Comment != value))
				{
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
				}
			}
		}
		
		/// <summary>
		/// Columns with no UpdateCheck setting, such as this one, Identifier, IsMain and
		/// IsNotActive, keep the default check: on update, their loaded values are compared with
		/// the database, and a mismatch makes the submit fail with a change conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastSyncExchangeNumber", DbType="bigint not null")]
		public long LastSyncExchangeNumber
		{
			get
			{
				return this._LastSyncExchangeNumber;
			}
			set
			{
				if ((this._LastSyncExchangeNumber != value))
				{
					this.SendPropertyChanging();
					this._LastSyncExchangeNumber = value;
					this.SendPropertyChanged("LastSyncExchangeNumber");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsMain", DbType="Bit Not Null")]
		public bool IsMain
		{
			get
			{
				return this._IsMain;
			}
			set
			{
				if ((this._IsMain != value))
				{
					this.SendPropertyChanging();
					this._IsMain = value;
					this.SendPropertyChanged("IsMain");
				}
			}
		}

	    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IsNotActive", DbType = "Bit Not Null")]
	    public bool IsNotActive
        {
            get { return this._IsNotActive; }
            set
            {
                if ((this._IsNotActive != value))
                {
                    this.SendPropertyChanging();
                    this._IsNotActive = value;
                    this.SendPropertyChanged("IsNotActive");
                }
            }
        }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcurationStoreID", DbType="bigint null")]
		public System.Nullable<long> ProcurationStoreID
		{
			get
			{
				return this._ProcurationStoreID;
			}
			set
			{
				if ((this._ProcurationStoreID != value))
				{
					// With Store loaded or assigned, the key has to be changed by assigning Store;
					// setting ProcurationStoreID alone throws.
					if (this._Store.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ProcurationStoreID = value;
					this.SendPropertyChanged("ProcurationStoreID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxRoute_ReportTemplate", Storage="_ReportTemplates", ThisKey="ID", OtherKey="RouteID")]
		public EntitySet<ReportTemplate> ReportTemplates
		{
			get
			{
				return this._ReportTemplates;
			}
			set
			{
				this._ReportTemplates.Assign(value);
			}
		}
		
		/// <summary>
		/// DeleteOnNull means that setting Connection to null and then submitting deletes this
		/// route row instead of writing a key to the NOT NULL ConnectionID column. DeleteRule only
		/// affects the foreign key created when the schema is generated from this mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Connection_TaxRoute", Storage="_Connection", ThisKey="ConnectionID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Connection Connection
		{
			get
			{
				return this._Connection.Entity;
			}
			set
			{
				Connection previousValue = this._Connection.Entity;
				// The second condition lets the first assignment run even when it equals the
				// current value, so the reference becomes marked as assigned.
				if (((previousValue != value)
							|| (this._Connection.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old connection's TaxRoutes drops
						// this route, so this route no longer points at that connection during the
						// removal.
						this._Connection.Entity = null;
						previousValue.TaxRoutes.Remove(this);
					}
					this._Connection.Entity = value;
					if ((value != null))
					{
						value.TaxRoutes.Add(this);
						this._ConnectionID = value.ID;
					}
					else
					{
						// ConnectionID falls to 0 here; with DeleteOnNull, the row is deleted on
						// submit rather than saved with that key.
						this._ConnectionID = default(long);
					}
					this.SendPropertyChanged("Connection");
				}
			}
		}
		
		/// <summary>
		/// An optional link: a route with no store has a null ProcurationStoreID, and the store
		/// side lists its routes in Store.TaxRoutes.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Store_TaxRoute", Storage="_Store", ThisKey="ProcurationStoreID", OtherKey="ID", IsForeignKey=true)]
		public Store Store
		{
			get
			{
				return this._Store.Entity;
			}
			set
			{
				Store previousValue = this._Store.Entity;
				if (((previousValue != value)
							|| (this._Store.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before Remove matters. Store's detach callback
						// sets this route's Store to null, and because the reference is already
						// null and marked as assigned, that nested call passes neither condition
						// and changes nothing.
						this._Store.Entity = null;
						previousValue.TaxRoutes.Remove(this);
					}
					this._Store.Entity = value;
					if ((value != null))
					{
						// Add fires Store's attach callback, which sets Store to the same store.
						// The reference already holds it, so that call returns without raising
						// events again. Then the store's ID is copied into the key; for a store
						// not yet inserted, that ID is still 0.
						value.TaxRoutes.Add(this);
						this._ProcurationStoreID = value.ID;
					}
					else
					{
						// Clearing the store leaves ProcurationStoreID null, not 0, since the
						// column is nullable.
						this._ProcurationStoreID = default(Nullable<long>);
					}
					this.SendPropertyChanged("Store");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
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
		/// Adding a template to this route's ReportTemplates links it back by setting the
		/// template's TaxRoute to this route; removing it sets TaxRoute to null.
		/// </summary>
		private void attach_ReportTemplates(ReportTemplate entity)
		{
			this.SendPropertyChanging();
			entity.TaxRoute = this;
		}
		
		private void detach_ReportTemplates(ReportTemplate entity)
		{
			this.SendPropertyChanging();
			entity.TaxRoute = null;
		}
	}
}
#pragma warning restore 1591
