/*
 * Maps one row of the dbo.Edo_ContractingParty table to an object that LINQ to SQL can load, track
 * and save. Each scalar property stores a column and, on a real change, runs its partial Changing
 * hook, raises PropertyChanging, stores the value, raises PropertyChanged and runs its Changed
 * hook, which is how a DataContext learns the row is dirty. Foreign keys appear twice: once as a
 * raw ID column and once as an EntityRef to the parent object. The reference setters copy the
 * parent's ID into the column and update the parent's child collection. Child tables are
 * EntitySets whose attach and detach callbacks set each child's back-reference, so either end of a
 * relation can be edited.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;

namespace LANBEREL.Edo.DAL.Implementation.Content.DataContext
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Edo_ContractingParty")]
	public partial class Edo_ContractingParty : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared event argument with no member name is used for every PropertyChanging
		/// notification, so raising it allocates nothing. The change tracker only needs to know
		/// that the object is about to change, not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key filled in by the database identity column. It stays at 0 on a new object
		/// until the row is inserted and the generated value is synced back.
		/// </summary>
		private long _ID;
		
		private string _Identifier;
		
		private string _AbonentIdentifire;
		
		/// <summary>
		/// Nullable foreign key paired with _Edo_Address; null means no address is linked.
		/// </summary>
		private System.Nullable<long> _AddressID;
		
		/// <summary>
		/// Non-nullable foreign key paired with _Edo_LegalInfo. It can never hold null, so an unset
		/// link reads 0.
		/// </summary>
		private long _LegalInfoID;
		
		private string _Email;
		
		private bool _Archived;
		
		private string _Site;
		
		private System.Nullable<long> _RealAddressID;
		
		private System.Nullable<long> _GroupID;
		
		private bool _IsImporter;
		
		private bool _IsProvider;

		/// <summary>
		/// Collections of child rows that point back at this party. The constructor creates them
		/// with attach and detach callbacks, and the DataContext fills them when they are loaded.
		/// </summary>
		private EntitySet<Document> _Documents;
		
		private EntitySet<DocumentExchange> _DocumentExchanges;
		
		private EntitySet<ContractingPartyRoute> _ContractingPartyRoutes;
		
		private EntitySet<Edo_Contractors_License> _Edo_Contractors_Licenses;
		
		private EntitySet<Edo_Contractors_PhoneNumber> _Edo_Contractors_PhoneNumbers;
		
		private EntitySet<Edo_Contractors_Representative> _Edo_Contractors_Representatives;
		
		/// <summary>
		/// References to parent rows. Each one holds the loaded or assigned parent object and
		/// records whether it has one, which the matching raw ID setters check before allowing a
		/// change.
		/// </summary>
		private EntityRef<Edo_Contractors_Group> _Edo_Contractors_Group;
		
		private EntityRef<Edo_LegalInfo> _Edo_LegalInfo;
		
		private EntityRef<Edo_Address> _Edo_Address;
		
		/// <summary>
		/// Second reference to an Edo_Address, bound to RealAddressID rather than AddressID. The
		/// parent side keeps it in a separate collection, Edo_ContractingParties1.
		/// </summary>
		private EntityRef<Edo_Address> _Edo_Address1;
		
		#region Extensibility Method Definitions
		/// <summary>
		/// Partial hooks with no body in this part of the class. If no other part implements one,
		/// the compiler removes every call to it, so they cost nothing unless filled in.
		/// </summary>
		partial void OnCreated();
		partial void OnIDChanging(long value);
		partial void OnIDChanged();
		partial void OnIdentifierChanging(string value);
		partial void OnIdentifierChanged();
		partial void OnAbonentIdentifireChanging(string value);
		partial void OnAbonentIdentifireChanged();
		partial void OnAddressIDChanging(System.Nullable<long> value);
		partial void OnAddressIDChanged();
		partial void OnLegalInfoIDChanging(long value);
		partial void OnLegalInfoIDChanged();
		partial void OnEmailChanging(string value);
		partial void OnEmailChanged();
		partial void OnArchivedChanging(bool value);
		partial void OnArchivedChanged();
		partial void OnSiteChanging(string value);
		partial void OnSiteChanged();
		partial void OnRealAddressIDChanging(System.Nullable<long> value);
		partial void OnRealAddressIDChanged();
		partial void OnGroupIDChanging(System.Nullable<long> value);
		partial void OnGroupIDChanged();
		partial void OnIsImporterChanging(bool value);
		partial void OnIsImporterChanged();
		partial void OnIsProviderChanging(bool value);
		partial void OnIsProviderChanged();
		#endregion
		
		public Edo_ContractingParty()
		{
			// Each set is given this party's attach and detach methods. The set invokes them
			// whenever an item is added or removed, so the child's back-reference is updated along
			// with the collection.
			this._Documents = new EntitySet<Document>(new Action<Document>(this.attach_Documents), new Action<Document>(this.detach_Documents));
			this._DocumentExchanges = new EntitySet<DocumentExchange>(new Action<DocumentExchange>(this.attach_DocumentExchanges), new Action<DocumentExchange>(this.detach_DocumentExchanges));
			this._ContractingPartyRoutes = new EntitySet<ContractingPartyRoute>(new Action<ContractingPartyRoute>(this.attach_ContractingPartyRoutes), new Action<ContractingPartyRoute>(this.detach_ContractingPartyRoutes));
			this._Edo_Contractors_Licenses = new EntitySet<Edo_Contractors_License>(new Action<Edo_Contractors_License>(this.attach_Edo_Contractors_Licenses), new Action<Edo_Contractors_License>(this.detach_Edo_Contractors_Licenses));
			this._Edo_Contractors_PhoneNumbers = new EntitySet<Edo_Contractors_PhoneNumber>(new Action<Edo_Contractors_PhoneNumber>(this.attach_Edo_Contractors_PhoneNumbers), new Action<Edo_Contractors_PhoneNumber>(this.detach_Edo_Contractors_PhoneNumbers));
			this._Edo_Contractors_Representatives = new EntitySet<Edo_Contractors_Representative>(new Action<Edo_Contractors_Representative>(this.attach_Edo_Contractors_Representatives), new Action<Edo_Contractors_Representative>(this.detach_Edo_Contractors_Representatives));
			// A default EntityRef has no loaded or assigned value. This is what lets the raw ID
			// properties be set freely until a parent object is assigned or loaded.
			this._Edo_Contractors_Group = default(EntityRef<Edo_Contractors_Group>);
			this._Edo_LegalInfo = default(EntityRef<Edo_LegalInfo>);
			this._Edo_Address = default(EntityRef<Edo_Address>);
			this._Edo_Address1 = default(EntityRef<Edo_Address>);
			// Runs last, so any custom initialisation sees fully built collections.
			OnCreated();
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert means the database produces the value and it is
		/// read back after insert. A value set here before insert is not what the row receives.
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
				// Only a real change runs the hooks and events. Assigning the same value again
				// does nothing, so the row is not marked dirty.
				if ((this._ID != value))
				{
					// The order matters. The Changing hook sees the new value before anything is
					// touched, and PropertyChanging fires while the old value is still in place so
					// the tracker can capture the original state.
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL and the 512-character width describe the mapped column. The setter itself
		/// accepts null or longer text without checking.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Identifier", DbType="NVarChar(512) NOT NULL", CanBeNull=false)]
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
					this.OnIdentifierChanging(value);
					this.SendPropertyChanging();
					this._Identifier = value;
					this.SendPropertyChanged("Identifier");
					this.OnIdentifierChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AbonentIdentifire", DbType="NVarChar(512) NOT NULL", CanBeNull=false)]
		public string AbonentIdentifire
		{
			get
			{
				return this._AbonentIdentifire;
			}
			set
			{
				if ((this._AbonentIdentifire != value))
				{
					this.OnAbonentIdentifireChanging(value);
					this.SendPropertyChanging();
					this._AbonentIdentifire = value;
					this.SendPropertyChanged("AbonentIdentifire");
					this.OnAbonentIdentifireChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AddressID", DbType="BigInt")]
		public System.Nullable<long> AddressID
		{
			get
			{
				return this._AddressID;
			}
			set
			{
				// Nullable comparison: null to null counts as no change, while null to 5 or 5 to
				// null counts as a change.
				if ((this._AddressID != value))
				{
					// Once a parent Edo_Address is loaded or assigned, the ID may only change
					// through the Edo_Address property. Changing the column here would make it
					// disagree with the reference, so the setter throws instead.
					if (this._Edo_Address.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnAddressIDChanging(value);
					this.SendPropertyChanging();
					this._AddressID = value;
					this.SendPropertyChanged("AddressID");
					this.OnAddressIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LegalInfoID", DbType="BigInt NOT NULL")]
		public long LegalInfoID
		{
			get
			{
				return this._LegalInfoID;
			}
			set
			{
				if ((this._LegalInfoID != value))
				{
					// Same guard as AddressID: after Edo_LegalInfo is loaded or assigned, this
					// setter refuses any new LegalInfoID.
					if (this._Edo_LegalInfo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnLegalInfoIDChanging(value);
					this.SendPropertyChanging();
					this._LegalInfoID = value;
					this.SendPropertyChanged("LegalInfoID");
					this.OnLegalInfoIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email", DbType="NVarChar(256)")]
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
					this.OnEmailChanging(value);
					this.SendPropertyChanging();
					this._Email = value;
					this.SendPropertyChanged("Email");
					this.OnEmailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Archived", DbType="Bit NOT NULL")]
		public bool Archived
		{
			get
			{
				return this._Archived;
			}
			set
			{
				if ((this._Archived != value))
				{
					this.OnArchivedChanging(value);
					this.SendPropertyChanging();
					this._Archived = value;
					this.SendPropertyChanged("Archived");
					this.OnArchivedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Site", DbType="NVarChar(75)")]
		public string Site
		{
			get
			{
				return this._Site;
			}
			set
			{
				if ((this._Site != value))
				{
					this.OnSiteChanging(value);
					this.SendPropertyChanging();
					this._Site = value;
					this.SendPropertyChanged("Site");
					this.OnSiteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RealAddressID", DbType="BigInt")]
		public System.Nullable<long> RealAddressID
		{
			get
			{
				return this._RealAddressID;
			}
			set
			{
				if ((this._RealAddressID != value))
				{
					// Checks the second address reference, not the first, so the two address links
					// are guarded independently.
					if (this._Edo_Address1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnRealAddressIDChanging(value);
					this.SendPropertyChanging();
					this._RealAddressID = value;
					this.SendPropertyChanged("RealAddressID");
					this.OnRealAddressIDChanged();
				}
			}
		}
		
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
					// Same guard for GroupID against the group reference.
					if (this._Edo_Contractors_Group.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnGroupIDChanging(value);
					this.SendPropertyChanging();
					this._GroupID = value;
					this.SendPropertyChanged("GroupID");
					this.OnGroupIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsImporter", DbType="Bit NOT NULL")]
		public bool IsImporter
		{
			get
			{
				return this._IsImporter;
			}
			set
			{
				if ((this._IsImporter != value))
				{
					this.OnIsImporterChanging(value);
					this.SendPropertyChanging();
					this._IsImporter = value;
					this.SendPropertyChanged("IsImporter");
					this.OnIsImporterChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsProvider", DbType="Bit NOT NULL")]
		public bool IsProvider
		{
			get
			{
				return this._IsProvider;
			}
			set
			{
				if ((this._IsProvider != value))
				{
					this.OnIsProviderChanging(value);
					this.SendPropertyChanging();
					this._IsProvider = value;
					this.SendPropertyChanged("IsProvider");
					this.OnIsProviderChanged();
				}
			}
		}
		
		/// <summary>
		/// Documents are matched where their ContractingPartyID equals this party's ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Edo_ContractingParty_Document", Storage="_Documents", ThisKey="ID", OtherKey="ContractingPartyID")]
		public EntitySet<Document> Documents
		{
			get
			{
				return this._Documents;
			}
			set
			{
				// Assign refills the existing set instead of replacing the set object, so its
				// attach and detach callbacks stay wired.
				this._Documents.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Edo_ContractingParty_DocumentExchange", Storage="_DocumentExchanges", ThisKey="ID", OtherKey="ContractingPartyID")]
		public EntitySet<DocumentExchange> DocumentExchanges
		{
			get
			{
				return this._DocumentExchanges;
			}
			set
			{
				this._DocumentExchanges.Assign(value);
			}
		}
		
		/// <summary>
		/// Routes, licenses, phone numbers and representatives join on their ContractorID column
		/// rather than ContractingPartyID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Edo_ContractingParty_ContractingPartyRoute", Storage="_ContractingPartyRoutes", ThisKey="ID", OtherKey="ContractorID")]
		public EntitySet<ContractingPartyRoute> ContractingPartyRoutes
		{
			get
			{
				return this._ContractingPartyRoutes;
			}
			set
			{
				this._ContractingPartyRoutes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Edo_ContractingParty_Edo_Contractors_License", Storage="_Edo_Contractors_Licenses", ThisKey="ID", OtherKey="ContractorID")]
		public EntitySet<Edo_Contractors_License> Edo_Contractors_Licenses
		{
			get
			{
				return this._Edo_Contractors_Licenses;
			}
			set
			{
				this._Edo_Contractors_Licenses.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Edo_ContractingParty_Edo_Contractors_PhoneNumber", Storage="_Edo_Contractors_PhoneNumbers", ThisKey="ID", OtherKey="ContractorID")]
		public EntitySet<Edo_Contractors_PhoneNumber> Edo_Contractors_PhoneNumbers
		{
			get
			{
				return this._Edo_Contractors_PhoneNumbers;
			}
			set
			{
				this._Edo_Contractors_PhoneNumbers.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Edo_ContractingParty_Edo_Contractors_Representative", Storage="_Edo_Contractors_Representatives", ThisKey="ID", OtherKey="ContractorID")]
		public EntitySet<Edo_Contractors_Representative> Edo_Contractors_Representatives
		{
			get
			{
				return this._Edo_Contractors_Representatives;
			}
			set
			{
				this._Edo_Contractors_Representatives.Assign(value);
			}
		}
		
		/// <summary>
		/// ThisKey is GroupID and OtherKey is the group's ID. IsForeignKey marks this side as the
		/// one that holds the key column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Edo_Contractors_Group_Edo_ContractingParty", Storage="_Edo_Contractors_Group", ThisKey="GroupID", OtherKey="ID", IsForeignKey=true)]
		public Edo_Contractors_Group Edo_Contractors_Group
		{
			get
			{
				return this._Edo_Contractors_Group.Entity;
			}
			set
			{
				Edo_Contractors_Group previousValue = this._Edo_Contractors_Group.Entity;
				// The body runs when the parent really changes, and also when the reference was
				// never loaded or assigned. For example, setting null on a fresh party still runs:
				// it clears GroupID and marks the reference as assigned, after which the GroupID
				// setter throws.
				if (((previousValue != value) 
							|| (this._Edo_Contractors_Group.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Edo_Contractors_Group.Entity = null;
						previousValue.Edo_ContractingParties.Remove(this);
					}
					this._Edo_Contractors_Group.Entity = value;
					if ((value != null))
					{
						value.Edo_ContractingParties.Add(this);
						// Copies the parent's ID straight into the field, bypassing the GroupID
						// setter. This avoids its exception and raises no GroupID events. For
						// example, a group with ID 7 gives GroupID 7, while an unsaved group still
						// at ID 0 gives 0 at this moment.
						this._GroupID = value.ID;
					}
					else
					{
						// With no group, the nullable column goes back to null.
						this._GroupID = default(Nullable<long>);
					}
					this.SendPropertyChanged("Edo_Contractors_Group");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull means that once this reference is set to null, LINQ to SQL deletes the
		/// party at the next SubmitChanges. DeleteRule only records the database's cascade rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Edo_LegalInfo_Edo_ContractingParty", Storage="_Edo_LegalInfo", ThisKey="LegalInfoID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Edo_LegalInfo Edo_LegalInfo
		{
			get
			{
				return this._Edo_LegalInfo.Entity;
			}
			set
			{
				Edo_LegalInfo previousValue = this._Edo_LegalInfo.Entity;
				if (((previousValue != value) 
							|| (this._Edo_LegalInfo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clears the reference first, then removes this party from the old legal
						// info's set. That removal runs Edo_LegalInfo's detach callback, which
						// sets this property to null again. Because the reference is already null
						// and marked assigned, the nested call finds no change and returns.
						this._Edo_LegalInfo.Entity = null;
						previousValue.Edo_ContractingParties.Remove(this);
					}
					// Stores the new parent before adding to its collection. The attach callback
					// that Add triggers sets this property to the same object, and that nested
					// call sees no change and stops.
					this._Edo_LegalInfo.Entity = value;
					if ((value != null))
					{
						value.Edo_ContractingParties.Add(this);
						this._LegalInfoID = value.ID;
					}
					else
					{
						// A long cannot hold null, so clearing the legal info leaves LegalInfoID
						// at 0. With DeleteOnNull the row is deleted on submit rather than saved
						// with that value.
						this._LegalInfoID = default(long);
					}
					this.SendPropertyChanged("Edo_LegalInfo");
				}
			}
		}
		
		/// <summary>
		/// Bound to AddressID; the parent keeps these parties in Edo_ContractingParties.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Edo_Address_Edo_ContractingParty", Storage="_Edo_Address", ThisKey="AddressID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE")]
		public Edo_Address Edo_Address
		{
			get
			{
				return this._Edo_Address.Entity;
			}
			set
			{
				Edo_Address previousValue = this._Edo_Address.Entity;
				if (((previousValue != value) 
							|| (this._Edo_Address.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Edo_Address.Entity = null;
						previousValue.Edo_ContractingParties.Remove(this);
					}
					this._Edo_Address.Entity = value;
					if ((value != null))
					{
						value.Edo_ContractingParties.Add(this);
						this._AddressID = value.ID;
					}
					else
					{
						this._AddressID = default(Nullable<long>);
					}
					this.SendPropertyChanged("Edo_Address");
				}
			}
		}
		
		/// <summary>
		/// Bound to RealAddressID. The association has its own name so LINQ to SQL can tell the two
		/// links to Edo_Address apart.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Edo_Address_Edo_ContractingParty1", Storage="_Edo_Address1", ThisKey="RealAddressID", OtherKey="ID", IsForeignKey=true)]
		public Edo_Address Edo_Address1
		{
			get
			{
				return this._Edo_Address1.Entity;
			}
			set
			{
				Edo_Address previousValue = this._Edo_Address1.Entity;
				if (((previousValue != value) 
							|| (this._Edo_Address1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Edo_Address1.Entity = null;
						// Uses Edo_ContractingParties1, the parent's collection for the
						// RealAddressID link. A party can therefore sit in both collections of one
						// address, or in one collection each of two different addresses.
						previousValue.Edo_ContractingParties1.Remove(this);
					}
					this._Edo_Address1.Entity = value;
					if ((value != null))
					{
						value.Edo_ContractingParties1.Add(this);
						this._RealAddressID = value.ID;
					}
					else
					{
						this._RealAddressID = default(Nullable<long>);
					}
					this.SendPropertyChanged("Edo_Address1");
				}
			}
		}

		/// <summary>
		/// The change tracker listens to PropertyChanging to learn that the object is about to be
		/// modified. PropertyChanged carries the member name for any other listener.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a derived class can intercept notifications. It raises nothing when no one
		/// has subscribed.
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
				// The argument names the changed member. For association setters this is the
				// reference property, such as "Edo_Contractors_Group", not the key column
				// "GroupID".
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the Documents set when a document is added. It announces a change on this
		/// party, then points the document's back-reference here.
		/// </summary>
		private void attach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.Edo_ContractingParty = this;
		}
		
		/// <summary>
		/// Called by the set on removal. It clears the document's back-reference so the document no
		/// longer points at this party.
		/// </summary>
		private void detach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.Edo_ContractingParty = null;
		}
		
		private void attach_DocumentExchanges(DocumentExchange entity)
		{
			this.SendPropertyChanging();
			entity.Edo_ContractingParty = this;
		}
		
		private void detach_DocumentExchanges(DocumentExchange entity)
		{
			this.SendPropertyChanging();
			entity.Edo_ContractingParty = null;
		}
		
		private void attach_ContractingPartyRoutes(ContractingPartyRoute entity)
		{
			this.SendPropertyChanging();
			entity.Edo_ContractingParty = this;
		}
		
		private void detach_ContractingPartyRoutes(ContractingPartyRoute entity)
		{
			this.SendPropertyChanging();
			entity.Edo_ContractingParty = null;
		}
		
		private void attach_Edo_Contractors_Licenses(Edo_Contractors_License entity)
		{
			this.SendPropertyChanging();
			entity.Edo_ContractingParty = this;
		}
		
		private void detach_Edo_Contractors_Licenses(Edo_Contractors_License entity)
		{
			this.SendPropertyChanging();
			entity.Edo_ContractingParty = null;
		}
		
		private void attach_Edo_Contractors_PhoneNumbers(Edo_Contractors_PhoneNumber entity)
		{
			this.SendPropertyChanging();
			entity.Edo_ContractingParty = this;
		}
		
		private void detach_Edo_Contractors_PhoneNumbers(Edo_Contractors_PhoneNumber entity)
		{
			this.SendPropertyChanging();
			entity.Edo_ContractingParty = null;
		}
		
		/// <summary>
		/// The four ContractorID-based sets each use an attach and detach pair of this same form,
		/// differing only in child type.
		/// </summary>
		private void attach_Edo_Contractors_Representatives(Edo_Contractors_Representative entity)
		{
			this.SendPropertyChanging();
			entity.Edo_ContractingParty = this;
		}
		
		private void detach_Edo_Contractors_Representatives(Edo_Contractors_Representative entity)
		{
			this.SendPropertyChanging();
			entity.Edo_ContractingParty = null;
		}
	}
}
