/*
 * Maps one row of dbo.Pribevio_Document to a LINQ to SQL entity whose scalar setters write their
 * field only when the value differs, raising PropertyChanging before the write and PropertyChanged
 * after it. The foreign-key columns TransactionID and StoreID sit beside EntityRef fields, and
 * neither raw key can be changed once its reference has been loaded or assigned. The three child
 * collections are EntitySets built in the constructor with attach and detach callbacks that point
 * each added or removed child's Document at this instance or at null. The Transaction setter edits
 * both sides: it takes this document out of the old transaction's Documents, adds it to the new
 * one and copies the new transaction's ID into TransactionID.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace LANBEREL.Pribevio.DAL.Implementation.Content.DataContext
{
	/// <summary>
	/// Entity for dbo.Pribevio_Document. Change notifications let a LINQ to SQL DataContext track edits
	/// without keeping a copy of the original values. Links to transactions, signatures,
	/// attachments and employee documents are kept in step from both ends.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Pribevio_Document")]
	internal class Document : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One args object with an empty property name is shared by all instances and reused for
		/// every PropertyChanging raise, so listeners learn that something is about to change but
		/// not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _Identifier;
		
		private System.Nullable<long> _TransactionID;
		
		private System.Nullable<long> _StoreID;
		
		private System.DateTime _CreationDate;
		
		private int _DocumentType;
		
		private string _DocumentVersion;
		
		private string _FileName;
		
		private bool _Viewed;
		
		private byte _CheckState;
		
		private System.Nullable<int> _Year;
		
		private System.Nullable<byte> _Period;
		
		private System.Nullable<int> _CorrectionNumber;

		private bool _IsExternalMigrated;

		private System.Nullable<int> _Description;
		private string _UserLogin;
		private string _SessionIdentifier;

		private EntitySet<Signature> _Signatures;

		private EntitySet<Pribevio_Attachment> _Pribevio_Attachments;

		private EntitySet<EmploeeDocument> _EmploeeDocuments;
		
		private EntityRef<Transaction> _Transaction;
		
		private EntityRef<Store> _Store;
		
		public Document()
		{
			// Each set calls back into this class whenever an entity is added to it or removed
			// from it, which is how the child's side of the link is kept in step.
			this._Signatures = new EntitySet<Signature>(new Action<Signature>(this.attach_Signatures), new Action<Signature>(this.detach_Signatures));
			this._Pribevio_Attachments = new EntitySet<Pribevio_Attachment>(new Action<Pribevio_Attachment>(this.attach_Pribevio_Attachments), new Action<Pribevio_Attachment>(this.detach_Pribevio_Attachments));
			this._EmploeeDocuments = new EntitySet<EmploeeDocument>(new Action<EmploeeDocument>(this.attach_EmploeeDocuments), new Action<EmploeeDocument>(this.detach_EmploeeDocuments));
			// A default EntityRef holds nothing and reports HasLoadedOrAssignedValue as false,
			// which keeps TransactionID and StoreID writable until a reference is loaded or
			// assigned.
			this._Transaction = default(EntityRef<Transaction>);
			this._Store = default(EntityRef<Store>);
		}
		
		/// <summary>
		/// Identity column: the database generates the value and AutoSync.OnInsert reads it back
		/// into _ID after an insert, so a new Document has ID 0 until then.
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
				// Assigning the value already held raises no events, so no change is reported for
				// it.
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
		/// UpdateCheck.Never leaves this column out of the optimistic concurrency check LINQ to SQL
		/// makes when it updates the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionID", DbType="BigInt NULL", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<long> TransactionID
		{
			get
			{
				return this._TransactionID;
			}
			set
			{
				if ((this._TransactionID != value))
				{
					// Once Transaction has been loaded or assigned, the key follows that
					// reference, so a direct change here throws
					// ForeignKeyReferenceAlreadyHasValueException; assign Transaction instead.
					if (this._Transaction.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TransactionID = value;
					this.SendPropertyChanged("TransactionID");
				}
			}
		}
		
		/// <summary>
		/// Nullable key, so a document may have no store; like TransactionID it can't be changed
		/// directly once Store has been loaded or assigned.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationDate", DbType="DateTime NOT NULL")]
		public System.DateTime CreationDate
		{
			get
			{
				return this._CreationDate;
			}
			set
			{
				if ((this._CreationDate != value))
				{
					this.SendPropertyChanging();
					this._CreationDate = value;
					this.SendPropertyChanged("CreationDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentType", DbType="Int NOT NULL")]
		public int DocumentType
		{
			get
			{
				return this._DocumentType;
			}
			set
			{
				if ((this._DocumentType != value))
				{
					this.SendPropertyChanging();
					this._DocumentType = value;
					this.SendPropertyChanged("DocumentType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentVersion", DbType="NVarChar(15) NOT NULL", CanBeNull=false)]
		public string DocumentVersion
		{
			get
			{
				return this._DocumentVersion;
			}
			set
			{
				if ((this._DocumentVersion != value))
				{
					this.SendPropertyChanging();
					this._DocumentVersion = value;
					this.SendPropertyChanged("DocumentVersion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileName", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		public string FileName
		{
			get
			{
				return this._FileName;
			}
			set
			{
				if ((this._FileName != value))
				{
					this.SendPropertyChanging();
					this._FileName = value;
					this.SendPropertyChanged("FileName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Viewed", DbType="Bit NOT NULL")]
		public bool Viewed
		{
			get
			{
				return this._Viewed;
			}
			set
			{
				if ((this._Viewed != value))
				{
					this.SendPropertyChanging();
					this._Viewed = value;
					this.SendPropertyChanged("Viewed");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CheckState", DbType="TINYINT")]
		public byte CheckState
		{
			get
			{
				return this._CheckState;
			}
			set
			{
				if ((this._CheckState != value))
				{
					this.SendPropertyChanging();
					this._CheckState = value;
					this.SendPropertyChanged("CheckState");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Year", DbType="Int")]
		public System.Nullable<int> Year
		{
			get
			{
				return this._Year;
			}
			set
			{
				if ((this._Year != value))
				{
					this.SendPropertyChanging();
					this._Year = value;
					this.SendPropertyChanged("Year");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period", DbType="TinyInt")]
		public System.Nullable<byte> Period
		{
			get
			{
				return this._Period;
			}
			set
			{
				if ((this._Period != value))
				{
					this.SendPropertyChanging();
					this._Period = value;
					this.SendPropertyChanged("Period");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CorrectionNumber", DbType="Int")]
		public System.Nullable<int> CorrectionNumber
		{
			get
			{
				return this._CorrectionNumber;
			}
			set
			{
				if ((this._CorrectionNumber != value))
				{
					this.SendPropertyChanging();
					this._CorrectionNumber = value;
					this.SendPropertyChanged("CorrectionNumber");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IsExternalMigrated", DbType = "Bit not null")]
		public bool IsExternalMigrated
		{
			get
			{
				return this._IsExternalMigrated;
			}
			set
			{
				if ((this._IsExternalMigrated != value))
				{
					this.SendPropertyChanging();
					this._IsExternalMigrated = value;
					this.SendPropertyChanged("IsExternalMigrated");
				}
			}
		}

		/// <summary>
		/// FormCode keeps its value in the _Description field named in Storage, and its change
		/// events carry the name FormCode.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Description", DbType = "int")]
		public System.Nullable<int> FormCode
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("FormCode");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_UserLogin", DbType = "NVarChar(256) NULL")]
		public string UserLogin
		{
			get
			{
				return this._UserLogin;
			}
			set
			{
				if ((this._UserLogin != value))
				{
					this.SendPropertyChanging();
					this._UserLogin = value;
					this.SendPropertyChanged("UserLogin");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SessionIdentifier", DbType = "NVarChar(50) NULL")]
		public string SessionIdentifier
		{
			get
			{
				return this._SessionIdentifier;
			}
			set
			{
				if ((this._SessionIdentifier != value))
				{
					this.SendPropertyChanging();
					this._SessionIdentifier = value;
					this.SendPropertyChanged("SessionIdentifier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Document_Signature", Storage="_Signatures", ThisKey="ID", OtherKey="DocumentID")]
		public EntitySet<Signature> Signatures
		{
			get
			{
				return this._Signatures;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the set object, so
				// the callbacks wired in the constructor stay in place.
				this._Signatures.Assign(value);
			}
		}
		
		/// <summary>
		/// Attachments are matched through their TopDocumentID column, not a DocumentID column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Document_Pribevio_Attachment", Storage="_Pribevio_Attachments", ThisKey="ID", OtherKey="TopDocumentID")]
		public EntitySet<Pribevio_Attachment> Pribevio_Attachments
		{
			get
			{
				return this._Pribevio_Attachments;
			}
			set
			{
				this._Pribevio_Attachments.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Document_EmploeeDocument", Storage="_EmploeeDocuments", ThisKey="ID", OtherKey="DocumentID")]
		public EntitySet<EmploeeDocument> EmploeeDocuments
		{
			get
			{
				return this._EmploeeDocuments;
			}
			set
			{
				this._EmploeeDocuments.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Transaction_Document", Storage="_Transaction", ThisKey="TransactionID", OtherKey="ID", IsForeignKey=true)]
		public Transaction Transaction
		{
			get
			{
				return this._Transaction.Entity;
			}
			set
			{
				Transaction previousValue = this._Transaction.Entity;
				// The second condition lets a first assignment run even when it equals what is
				// held, so the reference becomes assigned and the key is brought in line;
				// assigning null to a reference that holds nothing still sets TransactionID to
				// null.
				if (((previousValue != value) 
							|| (this._Transaction.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so any call back into this
						// setter from the old transaction's collection finds no previous value.
						this._Transaction.Entity = null;
						previousValue.Documents.Remove(this);
					}
					this._Transaction.Entity = value;
					if ((value != null))
					{
						// Example: assigning a transaction whose ID is 12 adds this document to
						// its Documents and sets TransactionID to 12; assigning null sets
						// TransactionID to null.
						value.Documents.Add(this);
						this._TransactionID = value.ID;
					}
					else
					{
						this._TransactionID = default(Nullable<long>);
					}
					this.SendPropertyChanged("Transaction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Store_Document", Storage="_Store", ThisKey="StoreID", OtherKey="ID", IsForeignKey=true)]
		public Store Store
		{
			get
			{
				return this._Store.Entity;
			}
			set
			{
				// Compared with Transaction, this setter only swaps the reference and raises the
				// events; StoreID and any collection on Store are left as they are, though StoreID
				// can no longer be set directly afterwards because the reference now counts as
				// assigned.
				if ((this._Store.Entity != value))
				{
					this.SendPropertyChanging();
					this._Store.Entity = value;

					this.SendPropertyChanged("Store");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before a field is written, so a listener such as a tracking DataContext still
		/// sees the old state; with no subscribers nothing happens.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object is built per call so it can carry the property name; by now the field
		/// already holds the new value.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by _Signatures when a signature is added; this document also reports a change,
		/// and setting entity.Document runs Signature's setter, which copies this ID into its
		/// DocumentID and calls Signatures.Add for the same signature.
		/// </summary>
		private void attach_Signatures(Signature entity)
		{
			this.SendPropertyChanging();
			entity.Document = this;
		}
		
		/// <summary>
		/// Setting null makes Signature's setter take it out of this set and set its DocumentID to
		/// 0.
		/// </summary>
		private void detach_Signatures(Signature entity)
		{
			this.SendPropertyChanging();
			entity.Document = null;
		}
		
		/// <summary>
		/// Attachments and employee documents follow the same pairing: add points the child's
		/// Document here, removal points it at null.
		/// </summary>
		private void attach_Pribevio_Attachments(Pribevio_Attachment entity)
		{
			this.SendPropertyChanging();
			entity.Document = this;
		}
		
		private void detach_Pribevio_Attachments(Pribevio_Attachment entity)
		{
			this.SendPropertyChanging();
			entity.Document = null;
		}

		private void attach_EmploeeDocuments(EmploeeDocument entity)
		{
			this.SendPropertyChanging();
			entity.Document = this;
		}

		private void detach_EmploeeDocuments(EmploeeDocument entity)
		{
			this.SendPropertyChanging();
			entity.Document = null;
		}
	}
}
