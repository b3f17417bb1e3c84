/*
 * Maps one row of dbo.Pribevio_Signature to a LINQ to SQL entity whose setters write only on a
 * change and raise PropertyChanging and PropertyChanged around the write. The Document setter is
 * the other half of Document's Signatures set: it removes this signature from the old document's
 * set, adds it to the new one and copies the document's ID into DocumentID, and Document's attach
 * and detach callbacks call this setter in turn. StoreID follows the Store reference the same way
 * but with no collection on the store side.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace LANBEREL.Pribevio.DAL.Implementation.Content.DataContext
{
	/// <summary>
	/// Entity for dbo.Pribevio_Signature. Each signature belongs to one document through the NOT NULL
	/// DocumentID and may point to a store.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Pribevio_Signature")]
	internal class Signature : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _Identifier;
		
		/// <summary>
		/// Nullable, so a signature may have no store.
		/// </summary>
		private System.Nullable<long> _StoreID;
		
		/// <summary>
		/// Not nullable: with no document this holds 0.
		/// </summary>
		private long _DocumentID;
		
		private string _CertThumbprint;
		
		private bool _Verified;
		
		private string _Note;

		private string _CertificateNote;
		
		private EntityRef<Document> _Document;
		
		private EntityRef<Store> _Store;
		
		public Signature()
		{
			this._Document = default(EntityRef<Document>);
			this._Store = default(EntityRef<Store>);
		}
		
		/// <summary>
		/// Identity column read back by AutoSync.OnInsert after an insert; 0 until then.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreID", DbType="BigInt", UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// UpdateCheck.Never keeps this key out of the concurrency check on update.
		/// </summary>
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
					// Once Document has been loaded or assigned, move the signature through that
					// property; a direct key change throws.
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
		
		/// <summary>
		/// NChar is fixed width, so the database pads shorter values with spaces to 40 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CertThumbprint", DbType="NChar(40) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Verified", DbType="Bit NOT NULL")]
		public bool Verified
		{
			get
			{
				return this._Verified;
			}
			set
			{
				if ((this._Verified != value))
				{
					this.SendPropertyChanging();
					this._Verified = value;
					this.SendPropertyChanged("Verified");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Note", DbType="NVarChar(4000)")]
		public string Note
		{
			get
			{
				return this._Note;
			}
			set
			{
				if ((this._Note != value))
				{
					this.SendPropertyChanging();
					this._Note = value;
					this.SendPropertyChanged("Note");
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
				// The second condition lets a first assignment run even when it equals what is
				// held, so the reference is marked assigned and DocumentID is synced.
				if (((previousValue != value) 
							|| (this._Document.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove, since removal runs Document's detach callback,
						// which sets this property to null again; with the reference already null
						// that nested call passes the guard, touches no old document and only sets
						// DocumentID to 0.
						this._Document.Entity = null;
						previousValue.Signatures.Remove(this);
					}
					this._Document.Entity = value;
					if ((value != null))
					{
						// Example: a document with ID 15 gives DocumentID 15; a document not yet
						// inserted still has ID 0, so 0 is copied; null also gives 0.
						value.Signatures.Add(this);
						this._DocumentID = value.ID;
					}
					else
					{
						this._DocumentID = default(long);
					}
					this.SendPropertyChanged("Document");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Store_Signature", Storage="_Store", ThisKey="StoreID", OtherKey="ID", IsForeignKey=true)]
		public Store Store
		{
			get
			{
				return this._Store.Entity;
			}
			set
			{
				// Compared only with the current reference, so reassigning the same store does
				// nothing; null sets StoreID to null.
				if ((this._Store.Entity != value))
				{
					this.SendPropertyChanging();
					this._Store.Entity = value;
					// The key is copied from the store; Store keeps no collection of these rows.
					if ((value != null))
					{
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before the write so a tracking listener still sees the old values.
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
