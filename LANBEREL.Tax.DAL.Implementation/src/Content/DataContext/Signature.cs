/*
 * Maps one row of the Tax_Signature table for LINQ to SQL, with scalar column properties and two
 * foreign-key references, one to a Store and one to a Document. Each setter compares the new value
 * with the stored one, raises PropertyChanging before writing the field and PropertyChanged after,
 * which is how a DataContext tracking this object learns what to put in an update. StoreID and
 * DocumentID are kept in step with their references: assigning a reference copies its ID into the
 * key field, and once a reference is loaded or assigned, writing the key directly throws.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Tax_Signature")]
	internal class Signature : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// A single instance serves every PropertyChanging event, so raising it allocates nothing;
		/// the property name it carries is always empty.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _Identifier;
		
		private System.Nullable<long> _StoreID;
		
		private long _DocumentID;
		
		private string _CertThumbprint;
		
		private string _ErrorDescription;
		
		private string _Name;

        private byte _Role;

		private bool _IsValid;

		private string _CertificateNote;
		
		private EntityRef<Store> _Store;
		
		private EntityRef<Document> _Document;
		
		/// <summary>
		/// Both references start as empty EntityRef values, so HasLoadedOrAssignedValue is false
		/// and the key properties can be set directly until a reference is loaded or assigned.
		/// </summary>
		public Signature()
		{
			this._Store = default(EntityRef<Store>);
			this._Document = default(EntityRef<Document>);
		}
		
		/// <summary>
		/// The database assigns the ID on insert, and AutoSync.OnInsert copies it back into this
		/// property after the row is submitted, so a new Signature reads 0 until then.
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
				// An equal value skips both events, so writing the same value again does not mark
				// the row as changed.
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
		
		/// <summary>
		/// UpdateCheck.Never leaves this key out of the optimistic concurrency check when the row
		/// is updated.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreID", DbType="BigInt NULL", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<long> StoreID
		{
			get
			{
				return this._StoreID;
			}
			set
			{
				if ((this._StoreID != value))
				{
					// Once Store is loaded or assigned, the key has to follow it; changing StoreID
					// alone would leave the two disagreeing, so this throws and the caller must
					// assign Store instead.
					if (this._Store.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._StoreID = value;
					this.SendPropertyChanged("StoreID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentID", DbType="BigInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public long DocumentID
		{
			get
			{
				return this._DocumentID;
			}
			set
			{
				if ((this._DocumentID != value))
				{
					// The same rule as for StoreID applies: with Document loaded or assigned,
					// change the key by assigning Document.
					if (this._Document.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DocumentID = value;
					this.SendPropertyChanged("DocumentID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CertThumbprint", DbType="NChar(50) NULL")]
		public string CertThumbprint
		{
			get
			{
				return this._CertThumbprint;
			}
			set
			{
				if ((this._CertThumbprint != value))
				{
					this.SendPropertyChanging();
					this._CertThumbprint = value;
					this.SendPropertyChanged("CertThumbprint");
				}
			}
		}
		
		/// <summary>
		/// ErrorDescription and CertificateNote have no NOT NULL in their DbType, so they may hold
		/// null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ErrorDescription", DbType="NVarChar(4000)")]
		public string ErrorDescription
		{
			get
			{
				return this._ErrorDescription;
			}
			set
			{
				if ((this._ErrorDescription != value))
				{
					this.SendPropertyChanging();
					this._ErrorDescription = value;
					this.SendPropertyChanged("ErrorDescription");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(512) NOT NULL", CanBeNull=false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Role", DbType="TinyInt NOT NULL")]
		public byte Role
		{
			get
			{
				return this._Role;
			}
			set
			{
				if ((this._Role != value))
				{
					this.SendPropertyChanging();
					this._Role = value;
					this.SendPropertyChanged("Role");
				}
			}
		}

	    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IsValid", DbType = "Bit NOT NULL")]
	    public bool IsValid
		{
            get { return _IsValid; }
            set
		    {
		        if ((_IsValid != value))
		        {
		            SendPropertyChanging();
		            _IsValid = value;
		            SendPropertyChanged("IsValid");
		        }
		    }
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CertificateNote", DbType="NVarChar(4000)")]
        public string CertificateNote
        {
            get
            {
                return this._CertificateNote;
            }
            set
            {
                if ((this._CertificateNote != value))
                {
                    this.SendPropertyChanging();
                    this._CertificateNote = value;
                    this.SendPropertyChanged("CertificateNote");
                }
            }
        }

		/// <summary>
		/// Only this side of the Store link is maintained: the setter copies the store's ID into
		/// StoreID, or clears StoreID to null when given null, and changes no collection on Store.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Store_Signature", Storage="_Store", ThisKey="StoreID", OtherKey="ID", IsForeignKey=true)]
		public Store Store
		{
			get
			{
				return this._Store.Entity;
			}
			set
			{
				if ((this._Store.Entity != value))
				{
					this.SendPropertyChanging();
					this._Store.Entity = value;
					if ((value != null))
					{
						// Writes the field rather than StoreID, because the StoreID setter would
						// throw now that the reference is assigned.
						this._StoreID = value.ID;
					}
					else
					{
						this._StoreID = default(System.Nullable<long>);
					}
					this.SendPropertyChanged("Store");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Document_Signature", Storage="_Document", ThisKey="DocumentID", OtherKey="ID", IsForeignKey=true)]
		public Document Document
		{
			get
			{
				return this._Document.Entity;
			}
			set
			{
				Document previousValue = this._Document.Entity;
				// The second condition lets the first assignment run even when it equals the
				// current value, such as null on a new object, so that the reference becomes
				// marked as assigned.
				if (((previousValue != value) 
							|| (this._Document.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old document's Signatures collection
						// drops this signature, so this object no longer points at that document
						// while the removal runs.
						this._Document.Entity = null;
						previousValue.Signatures.Remove(this);
					}
					this._Document.Entity = value;
					if ((value != null))
					{
						// The new document's Signatures collection gains this signature, and its
						// ID is copied into the key field.
						value.Signatures.Add(this);
						this._DocumentID = value.ID;
					}
					else
					{
						// DocumentID is a non-nullable long, so clearing the reference sets it to
						// 0 instead of null.
						this._DocumentID = default(long);
					}
					this.SendPropertyChanged("Document");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Subscribers are checked first; with none attached, nothing is raised.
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
	}
}
#pragma warning restore 1591
