/*
 * Maps one row of the dbo.Edo_Document table to an object that LINQ to SQL can load, track and
 * save. Scalar properties wrap private storage fields and raise PropertyChanging before and
 * PropertyChanged after each real change, which is how a DataContext notices edits. Each foreign
 * key has both a scalar key property and an entity reference property. Once the reference is
 * loaded or assigned, the key can only move through the reference, whose setter keeps the parent's
 * collection and the key field in step. Documents form a tree through MainDocument and
 * RelatedDocuments, and the bits in Flags are read and written through SetFlags and GetFlags.
 */
using System;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using LANBEREL.Edo.DAL.Enums;
using System.ComponentModel;
using System.Collections.Generic;

namespace LANBEREL.Edo.DAL.Implementation.Content.DataContext
{
	/// <summary>
	/// The Table attribute binds the class to dbo.Edo_Document; only members marked with Column or
	/// Association are loaded and saved.
	/// </summary>
	[Table(Name="dbo.Edo_Document")]
	public class Document : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance is shared by every Document, because PropertyChanging is always raised here
		/// with an empty property name and so never needs its own arguments object.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;

        private Nullable<long> _TransactionID;

        private Nullable<long> _StoreID;

        private Nullable<long> _RelatedMessageID;

		private string _Name;
		
		private string _OriginalName;
		
        private string _Description;

        private System.DateTime _CreationDate;

        private int _DocumentType;

        private long _ConnectionID;

        private Nullable<long> _MainDocumentId;

        private int _Flags;

        private long _ContractingPartyID;

		private string _Identifier;

		private int _AttachmentStatus;
		
        private string _Comment;

        private bool _IsTabacco;

		private bool _IsTraceable;

        private bool _IsUnload;

		private byte _CancellingState;

        private Nullable<Guid> _InPackageId;
		
		private string _DocNumber;
		
		private Nullable<System.DateTime> _DocDate;

		/// <summary>
		/// The two EntitySet fields are child collections whose add and remove callbacks set the
		/// back reference on the child, while the EntityRef fields below each hold a single parent.
		/// </summary>
		private EntitySet<Signature> _Signatures;
		
		private EntitySet<Document> _Documents;
		
		private EntityRef<Store> _Store;
		
		private EntityRef<Message> _Message;

		private EntityRef<Document> _Document1;

		private EntityRef<Transaction> _Transaction;

		private EntityRef<Connection> _Connection;

		private EntityRef<Edo_ContractingParty> _Edo_ContractingParty;

		public Document()
		{
			// The attach and detach delegates run whenever an entity is added to or removed from
			// the set, so adding a Signature to this collection also points that Signature's
			// Document at this object.
			this._Signatures = new EntitySet<Signature>(new Action<Signature>(this.attach_Signatures), new Action<Signature>(this.detach_Signatures));
			this._Documents = new EntitySet<Document>(new Action<Document>(this.attach_Documents), new Action<Document>(this.detach_Documents));
			// A default EntityRef has no loaded or assigned value, which is what lets the scalar
			// key setters accept a value until a parent entity is attached or loaded.
			this._Store = default(EntityRef<Store>);
			this._Message = default(EntityRef<Message>);
			this._Document1 = default(EntityRef<Document>);
			this._Transaction = default(EntityRef<Transaction>);
			this._Connection = default(EntityRef<Connection>);
			this._Edo_ContractingParty = default(EntityRef<Edo_ContractingParty>);
		}

        /// <summary>
        /// The database generates the key, and AutoSync.OnInsert makes LINQ to SQL read it back
        /// into _ID after the insert, so a new Document reports ID 0 until SubmitChanges has run.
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
				// Assigning an equal value raises no events, so the DataContext does not see the
				// entity as changed by it; every scalar setter follows this rule.
				if ((this._ID != value))
				{
					// PropertyChanging has to come before the field write: the change tracker
					// reacts to it to keep the original values, and a write without it can go
					// unnoticed at SubmitChanges.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[Column(Storage="_TransactionID", DbType="BigInt")]
		public Nullable<long> TransactionID
		{
			get
			{
				return this._TransactionID;
			}
			set
			{
				if ((this._TransactionID != value))
				{
					// Once Transaction is loaded or assigned, changing the raw key would leave key
					// and reference disagreeing, so the setter throws
					// ForeignKeyReferenceAlreadyHasValueException; change the Transaction property
					// instead. StoreID, RelatedMessageID, ConnectionID, MainDocumentId and
					// ContractingPartyID carry the same guard.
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
		
		[Column(Storage="_StoreID", DbType="BigInt")]
		public Nullable<long> StoreID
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
		
		[Column(Storage="_RelatedMessageID", DbType="BigInt")]
		public Nullable<long> RelatedMessageID
		{
			get
			{
				return this._RelatedMessageID;
			}
			set
			{
				if ((this._RelatedMessageID != value))
				{
					if (this._Message.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RelatedMessageID = value;
					this.SendPropertyChanged("RelatedMessageID");
				}
			}
		}
		
		/// <summary>
		/// The column is NOT NULL and holds up to 256 characters, but the setter checks neither, so
		/// a null or longer value is only rejected when the row reaches the database.
		/// </summary>
		[Column(Storage="_Name", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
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
		
		[Column(Storage="_OriginalName", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string OriginalName
		{
			get
			{
				return this._OriginalName;
			}
			set
			{
				if ((this._OriginalName != value))
				{
					this.SendPropertyChanging();
					this._OriginalName = value;
					this.SendPropertyChanged("OriginalName");
				}
			}
		}
		
		[Column(Storage="_Description", DbType="NVarChar(512) NULL")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((_Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		[Column(Storage="_CreationDate", DbType="DateTime NOT NULL")]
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
		
		/// <summary>
		/// DocumentType is stored as a plain int; nothing in this class checks it against a set of
		/// known values.
		/// </summary>
		[Column(Storage="_DocumentType", DbType="Int NOT NULL")]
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
		
		/// <summary>
		/// MainDocumentId is null for a top-level document; otherwise it is the ID of a parent row
		/// in this same table, whose RelatedDocuments collection reads it back.
		/// </summary>
		[Column(Storage="_MainDocumentId", DbType="BigInt")]
		public Nullable<long> MainDocumentId
		{
			get
			{
				return this._MainDocumentId;
			}
			set
			{
				if ((this._MainDocumentId != value))
				{
					if (this._Document1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MainDocumentId = value;
					this.SendPropertyChanged("MainDocumentId");
				}
			}
		}
		
		/// <summary>
		/// Flags holds a bit set; SetFlags and GetFlags combine and test its bits against
		/// DocumentFlags values.
		/// </summary>
		[Column(Storage="_Flags", DbType="Int NOT NULL")]
		public int Flags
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
		
		[Column(Storage="_ContractingPartyID", DbType="BigInt NOT NULL")]
		public long ContractingPartyID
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
		
		[Column(Storage="_AttachmentStatus", DbType="Int NOT NULL")]
		public int AttachmentStatus
		{
			get
			{
				return this._AttachmentStatus;
			}
			set
			{
				if ((this._AttachmentStatus != value))
				{
					this.SendPropertyChanging();
					this._AttachmentStatus = value;
					this.SendPropertyChanged("AttachmentStatus");
				}
			}
		}
		
		[Column(Storage="_Comment", DbType="NVarChar(512)")]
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
		/// The property IsMarking keeps its value in the _IsTabacco field and raises its events
		/// under the name IsMarking. UpdateCheck.WhenChanged puts the column into the optimistic
		/// concurrency check only on updates where its value changed.
		/// </summary>
		[Column(Storage="_IsTabacco", DbType="bit", UpdateCheck=UpdateCheck.WhenChanged)]
		public bool IsMarking
		{
			get
			{
				return this._IsTabacco;
			}
			set
			{
				if ((this._IsTabacco != value))
				{
					this.SendPropertyChanging();
					this._IsTabacco = value;
					this.SendPropertyChanged("IsMarking");
				}
			}
		}
		
		[Column(Storage="_IsTraceable", DbType="Bit NOT NULL")]
		public bool IsTraceable
		{
			get
			{
				return this._IsTraceable;
			}
			set
			{
				if ((this._IsTraceable != value))
				{
					this.SendPropertyChanging();
					this._IsTraceable = value;
					this.SendPropertyChanged("IsTraceable");
				}
			}
		}

        [Column(Storage = "_IsUnload", DbType = "bit", UpdateCheck = UpdateCheck.WhenChanged)]
        public bool IsUnload
		{
			get
			{
				return this._IsUnload;
			}
			set
			{
				if ((this._IsUnload != value))
				{
					this.SendPropertyChanging();
					this._IsUnload = value;
					this.SendPropertyChanged("IsUnload");
				}
			}
		}
		
		/// <summary>
		/// CancellingState is a raw byte mapped to a tinyint column, so it can hold 0 to 255 and no
		/// meaning is enforced here.
		/// </summary>
		[Column(Storage="_CancellingState", DbType="tinyint")]
		public byte CancellingState
		{
			get
			{
				return this._CancellingState;
			}
			set
			{
				if ((this._CancellingState != value))
				{
					this.SendPropertyChanging();
					this._CancellingState = value;
					this.SendPropertyChanged("CancellingState");
				}
			}
		}

        [Column(Storage="_InPackageId", DbType="uniqueidentifier", UpdateCheck=UpdateCheck.WhenChanged)]
        public Nullable<Guid> InPackageId
		{
			get
			{
				return this._InPackageId;
			}
			set
			{
				if ((this._InPackageId != value))
				{
					this.SendPropertyChanging();
					this._InPackageId = value;
					this.SendPropertyChanged("InPackageId");
				}
			}
		}
		
		[Column(Storage="_DocNumber", DbType="nvarchar(1024)", UpdateCheck=UpdateCheck.WhenChanged)]
		public string DocNumber
		{
			get
			{
				return this._DocNumber;
			}
			set
			{
				if ((this._DocNumber != value))
				{
					this.SendPropertyChanging();
					this._DocNumber = value;
					this.SendPropertyChanged("DocNumber");
				}
			}
		}
		
		[Column(Storage="_DocDate", DbType="datetime", UpdateCheck=UpdateCheck.WhenChanged)]
		public Nullable<System.DateTime> DocDate
		{
			get
			{
				return this._DocDate;
			}
			set
			{
				if ((this._DocDate != value))
				{
					this.SendPropertyChanging();
					this._DocDate = value;
					this.SendPropertyChanged("DocDate");
				}
			}
		}
	
		/// <summary>
		/// Signature rows point back through their DocumentID. Assigning a collection goes through
		/// EntitySet.Assign, which replaces the contents of the existing set rather than the set
		/// object, so the attach and detach callbacks still run for each member.
		/// </summary>
		[Association(Name="Document_Signature", Storage="_Signatures", ThisKey="ID", OtherKey="DocumentID")]
		public EntitySet<Signature> Signatures
		{
			get
			{
				return this._Signatures;
			}
			set
			{
				this._Signatures.Assign(value);
			}
		}
		
		/// <summary>
		/// RelatedDocuments and MainDocument are the two ends of the same Document_Document
		/// association: child rows point at their parent through MainDocumentId.
		/// </summary>
		[Association(Name="Document_Document", Storage="_Documents", ThisKey="ID", OtherKey="MainDocumentId")]
		public EntitySet<Document> RelatedDocuments
		{
			get
			{
				return this._Documents;
			}
			set
			{
				this._Documents.Assign(value);
			}
		}
		
		[Association(Name="Store_Document", Storage="_Store", ThisKey="StoreID", OtherKey="ID", IsForeignKey=true)]
		public Store Store
		{
			get
			{
				return this._Store.Entity;
			}
			set
			{
				Store previousValue = this._Store.Entity;
				// The body also runs when the reference has never been loaded or assigned, so
				// assigning null to an unloaded reference still marks it as assigned and clears
				// StoreID.
				if (((previousValue != value) 
							|| (this._Store.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so any callback from the old
						// parent's collection that assigns Store again finds no change and does
						// not recurse.
						this._Store.Entity = null;
						previousValue.Documents.Remove(this);
					}
					this._Store.Entity = value;
					if ((value != null))
					{
						value.Documents.Add(this);
						// The key field is written directly rather than through StoreID, because
						// that setter would now throw since _Store holds an assigned value.
						this._StoreID = value.ID;
					}
					else
					{
						this._StoreID = default(Nullable<long>);
					}
					this.SendPropertyChanged("Store");
				}
			}
		}
		
		[Association(Name="Message_Document", Storage="_Message", ThisKey="RelatedMessageID", OtherKey="ID", IsForeignKey=true)]
		public Message Message
		{
			get
			{
				return this._Message.Entity;
			}
			set
			{
				Message previousValue = this._Message.Entity;
				if (((previousValue != value) 
							|| (this._Message.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Message.Entity = null;
						// Message keeps a single document reference named Documents rather than a
						// collection, so the old message's reference is set to null and the new
						// message's is set to this document.
						previousValue.Documents = null;
					}
					this._Message.Entity = value;
					if ((value != null))
					{
						value.Documents = this;
						this._RelatedMessageID = value.ID;
					}
					else
					{
						this._RelatedMessageID = default(Nullable<long>);
					}
					this.SendPropertyChanged("Message");
				}
			}
		}
		
		[Association(Name="Document_Document", Storage="_Document1", ThisKey="MainDocumentId", OtherKey="ID", IsForeignKey=true)]
		public Document MainDocument
		{
			get
			{
				return this._Document1.Entity;
			}
			set
			{
				Document previousValue = this._Document1.Entity;
				if (((previousValue != value) 
							|| (this._Document1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Document1.Entity = null;
						// Remove makes the old parent call detach_Documents(this), which sets
						// MainDocument to null; because _Document1 was already cleared, that
						// nested call sees null equal to null on an assigned reference and does
						// nothing.
						previousValue.RelatedDocuments.Remove(this);
					}
					this._Document1.Entity = value;
					if ((value != null))
					{
						// Add makes the new parent call attach_Documents(this), which assigns
						// MainDocument = value again; _Document1 already holds value and is
						// assigned, so the nested call returns at once.
						value.RelatedDocuments.Add(this);
						this._MainDocumentId = value.ID;
					}
					else
					{
						this._MainDocumentId = default(Nullable<long>);
					}
					this.SendPropertyChanged("MainDocument");
				}
			}
		}

		[Association(Name="Transaction_Document", Storage="_Transaction", ThisKey="TransactionID", OtherKey="ID", IsForeignKey=true)]
		public Transaction Transaction
		{
			get
			{
				return this._Transaction.Entity;
			}
			set
			{
				Transaction previousValue = this._Transaction.Entity;
				if (((previousValue != value) 
							|| (this._Transaction.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Transaction.Entity = null;
						previousValue.Documents.Remove(this);
					}
					this._Transaction.Entity = value;
					if ((value != null))
					{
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

		[Association(Name="Connection_Document", Storage="_Connection", ThisKey="ConnectionID", OtherKey="ID", IsForeignKey=true)]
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
						this._Connection.Entity = null;
						previousValue.Documents.Remove(this);
					}
					this._Connection.Entity = value;
					if ((value != null))
					{
						value.Documents.Add(this);
						this._ConnectionID = value.ID;
					}
					else
					{
						// With no Connection the key falls back to 0, because ConnectionID is a
						// non-nullable long.
						this._ConnectionID = default(long);
					}
					this.SendPropertyChanged("Connection");
				}
			}
		}
		
		[Association(Name="Edo_ContractingParty_Document", Storage="_Edo_ContractingParty", ThisKey="ContractingPartyID", OtherKey="ID", IsForeignKey=true)]
        public Edo_ContractingParty Edo_ContractingParty
		{
			get
			{
				return this._Edo_ContractingParty.Entity;
			}
			set
			{
                Edo_ContractingParty previousValue = this._Edo_ContractingParty.Entity;
				if (((previousValue != value) 
							|| (this._Edo_ContractingParty.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Edo_ContractingParty.Entity = null;
						previousValue.Documents.Remove(this);
					}
					this._Edo_ContractingParty.Entity = value;
					if ((value != null))
					{
						value.Documents.Add(this);
						this._ContractingPartyID = value.ID;
					}
					else
					{
                        this._ContractingPartyID = default(long);
					}
					this.SendPropertyChanged("Edo_ContractingParty");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Listeners learn only that the entity is about to change, not which member, since the
		/// shared arguments carry no property name.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Association setters pass the reference property's name, for example "Store", even though
		/// the matching key field changes with it.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Run by _Signatures when a Signature is added; it points the Signature back at this
		/// document, so the pair stays consistent whichever side was changed first.
		/// </summary>
		private void attach_Signatures(Signature entity)
		{
			this.SendPropertyChanging();
			entity.Document = this;
		}
		
		private void detach_Signatures(Signature entity)
		{
			this.SendPropertyChanging();
			entity.Document = null;
		}
		
		private void attach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.MainDocument = this;
		}
		
		/// <summary>
		/// Removing a child from RelatedDocuments clears its MainDocument, and that setter also
		/// sets the child's MainDocumentId to null.
		/// </summary>
		private void detach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.MainDocument = null;
		}

        /// <summary>
        /// Writes go through the Flags property, so each real change raises the usual events.
        /// Example: with Flags 5, SetFlags with a value of 4 and set false gives 5 &amp; ~4 = 1,
        /// and then a value of 2 with set true gives 3.
        /// </summary>
        public void SetFlags(DocumentFlags flags, bool set)
        {
            if (set)
                this.Flags |= (int)flags;
            else
                this.Flags &= ~(int)flags;
        }

        /// <summary>
        /// With all true every requested bit must be set, and with all false one is enough.
        /// Example: Flags 5 and a value of 6 give 5 &amp; 6 = 4, so all returns false (4 ≠ 6) and
        /// any returns true (4 ≠ 0). A zero value returns true for all and false for any.
        /// </summary>
        public bool GetFlags(DocumentFlags flags, bool all)
        {
            return all
                       ? (this.Flags & (int)flags) == (int)flags
                       : (this.Flags & (int)flags) != 0;
        }

	}
}
