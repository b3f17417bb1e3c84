/*
 * Maps one row of the dbo.Tax_Document table to an object for LINQ to SQL. Each column property
 * keeps its value in a private field. Its setter does nothing if the new value equals the stored
 * one; otherwise it raises PropertyChanging, stores the value, then raises PropertyChanged, so a
 * change tracker listening on these events can record the edit. Child rows are held in EntitySet
 * collections whose attach and detach callbacks set or clear each child's Document back-reference.
 * Parent rows are held in EntityRef fields, and each foreign-key id setter refuses changes once
 * its matching reference has been loaded or assigned. The integer Flags column is also read and
 * written bit by bit through SetFlags, GetFlags and three boolean wrappers.
 */
namespace LANBEREL.Tax.DAL.Implementation.Content.DataContext {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	/// <summary>
	/// Only members carrying ColumnAttribute or AssociationAttribute are mapped to the table; the
	/// flag helpers in the region below are computed from Flags and have no column of their own.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Tax_Document")]
	internal class Document : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging
		/// notification, so no allocation happens per change; listeners cannot learn from it which
		/// property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		/// <summary>
		/// Storage for the RouteID property; the field name differs from the property name, and the
		/// mapping attribute links the two through its Storage setting.
		/// </summary>
		private System.Nullable<long> _ConnectionID;
		
		private string _Identifier;
		
		private System.Nullable<long> _StoreID;
		
		private System.DateTime _CreationDate;
		
		private string _Knd;
		
		private System.Nullable<decimal> _Version;
		
		private string _Name;
		
		private string _OriginalName;
		
		private int _ContentType;
		
		private System.Nullable<int> _AttachmentType;
		
		private System.Nullable<System.DateTime> _SignatureDate;
		
		/// <summary>
		/// Storage for the RelatedMessageIdentifier property.
		/// </summary>
		private string _RelatedMessageID;
		
		private int _AcceptState;
		
		private bool _Viewed;
		
		private string _Description;
		
		private byte _Direction;
		
		private int _RelayTaxDepartmentCode;
		
		private int _TaxDepartmentCode;
		
		private System.Nullable<System.DateTime> _SentReceiveDate;
		
		/// <summary>
		/// Bit set read and written through SetFlags and GetFlags as well as through the Flags
		/// property itself.
		/// </summary>
		private int _Flags;
		
		private System.Nullable<System.DateTime> _TaxDepartmentConfirmDate;
		
		private int _Order693ContentType;
		
		private System.Nullable<System.DateTime> _PostServerConfirmDate;
		
		private byte _CheckState;
		
		private System.Nullable<System.DateTime> _CryptDate;
		
		private System.Nullable<long> _ProcurationStoreId;
		
		/// <summary>
		/// Storage for the TopDocumentIdentifier property.
		/// </summary>
		private string _TopDocumentId;
		
		private bool _IsSynchronized;
		
		private bool _IsExternalMigrated;
		
		private string _Theme;
		
		private string _InitialDocumentIdentifier;
		
		private string _UserLogin;
		
		private string _SessionIdentifier;
		
		private bool _IsAnswered;
		
		/// <summary>
		/// The five child collections are created in the constructor with attach and detach
		/// callbacks, so they are never null on a new instance.
		/// </summary>
		private EntitySet<Signature> _Signatures;
		
		private EntitySet<Tax> _Taxes;
		
		private EntitySet<HistoryRecord> _HistoryRecords;
		
		private EntitySet<AsAttachProperty> _AsAttachProperties;
		
		private EntitySet<ReportingData> _ReportingDatas;
		
		/// <summary>
		/// Parent reference matched through StoreID, exposed as Store.
		/// </summary>
		private EntityRef<Store> _Store;
		
		private EntityRef<TaxRoute> _Route;

		/// <summary>
		/// Second reference to a Store row, matched through ProcurationStoreId and exposed as
		/// ProcurationStore; it is separate from _Store even though both point at the same entity
		/// type.
		/// </summary>
		private EntityRef<Store> _Store1;

	    #region Доп. св-ва

	    /// <summary>
	    /// True only when every bit of the Received value is set in Flags, because all is passed as
	    /// true; the setter goes through SetFlags, so it writes Flags and raises the normal change
	    /// events.
	    /// </summary>
	    public bool IsReceived
	    {
	        get { return GetFlags(Enums.DocumentFlags.Received, true); }
	        set { this.SetFlags(Enums.DocumentFlags.Received, value); }
	    }
        /// <summary>
        /// Same pattern as IsReceived, applied to the Error bits.
        /// </summary>
        public bool IsError
        {
            get { return GetFlags(Enums.DocumentFlags.Error, true); }
            set { this.SetFlags(Enums.DocumentFlags.Error, value); }
        }
        /// <summary>
        /// Same pattern as IsReceived, applied to the Waiting bits.
        /// </summary>
        public bool IsWaiting
        {
            get { return GetFlags(Enums.DocumentFlags.Waiting, true); }
            set { this.SetFlags(Enums.DocumentFlags.Waiting, value); }
        }

	    /// <summary>
	    /// Sets the given bits with OR, or clears them with AND NOT, and leaves all other bits
	    /// unchanged. Example: Flags = 5 (binary 101) and flags = 4 with set false gives 5 &amp; ~4
	    /// = 1. Because the result is written through the Flags property, no event fires when the
	    /// bits already had the requested state.
	    /// </summary>
	    public void SetFlags(Enums.DocumentFlags flags, bool set)
	    {
            if (set)
                Flags = Flags | (int) flags;
            else
                Flags = Flags & ~(int) flags;
        }

        /// <summary>
        /// With all true, every bit of flags must be set; with all false, any one bit is enough.
        /// Example: Flags = 1 and flags = 3 gives 1 &amp; 3 = 1, which is not 3, so all returns
        /// false, but it is not 0, so any returns true. With flags = 0, all returns true and any
        /// returns false.
        /// </summary>
        public bool GetFlags(Enums.DocumentFlags flags, bool all)
        {
            if (all)
                return (Flags & (int)flags) == (int)flags;
            else
                return (Flags & (int)flags) != 0;
        }

	    #endregion

		/// <summary>
		/// Wires each child collection to its attach and detach callbacks. The references start as
		/// default EntityRef values, which count as neither loaded nor assigned, so StoreID,
		/// RouteID and ProcurationStoreId can be set freely until a parent is loaded or assigned.
		/// </summary>
		public Document() {
			this._Signatures = new EntitySet<Signature>(new Action<Signature>(this.attach_Signatures), new Action<Signature>(this.detach_Signatures));
			this._Taxes = new EntitySet<Tax>(new Action<Tax>(this.attach_Taxes), new Action<Tax>(this.detach_Taxes));
			this._HistoryRecords = new EntitySet<HistoryRecord>(new Action<HistoryRecord>(this.attach_HistoryRecords), new Action<HistoryRecord>(this.detach_HistoryRecords));
			this._AsAttachProperties = new EntitySet<AsAttachProperty>(new Action<AsAttachProperty>(this.attach_AsAttachProperties), new Action<AsAttachProperty>(this.detach_AsAttachProperties));
			this._ReportingDatas = new EntitySet<ReportingData>(new Action<ReportingData>(this.attach_ReportingDatas), new Action<ReportingData>(this.detach_ReportingDatas));
			this._Store = default(EntityRef<Store>);
			this._Route = default(EntityRef<TaxRoute>);
			this._Store1 = default(EntityRef<Store>);
		}
		
		/// <summary>
		/// Primary key generated by the database as an identity; AutoSync.OnInsert reads the
		/// generated value back into this property after an insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public long ID {
			get {
				return this._ID;
			}
			set {
				if ((this._ID != value)) {
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// Throws ForeignKeyReferenceAlreadyHasValueException if Route has been loaded or assigned,
		/// so once a route object is attached the link must be changed through Route.
		/// UpdateCheck.Never leaves this column out of the optimistic concurrency check on update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConnectionID", DbType="BigInt NULL", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<long> RouteID {
			get {
				return this._ConnectionID;
			}
			set {
				if ((this._ConnectionID != value)) {
					if (this._Route.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ConnectionID = value;
					this.SendPropertyChanged("RouteID");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false makes the mapping treat null as invalid for this NOT NULL column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Identifier", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string Identifier {
			get {
				return this._Identifier;
			}
			set {
				if ((this._Identifier != value)) {
					this.SendPropertyChanging();
					this._Identifier = value;
					this.SendPropertyChanged("Identifier");
				}
			}
		}
		
		/// <summary>
		/// Guarded against the Store reference in the same way RouteID is guarded against Route.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreID", DbType="BigInt NULL", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<long> StoreID {
			get {
				return this._StoreID;
			}
			set {
				if ((this._StoreID != value)) {
					if (this._Store.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._StoreID = value;
					this.SendPropertyChanged("StoreID");
				}
			}
		}
		
		/// <summary>
		/// Non-nullable DateTime, so a new entity holds DateTime.MinValue until it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationDate", DbType="DateTime NOT NULL")]
        public System.DateTime CreationDate {
			get {
				return this._CreationDate;
			}
			set {
				if ((this._CreationDate != value)) {
					this.SendPropertyChanging();
					this._CreationDate = value;
					this.SendPropertyChanged("CreationDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Knd", DbType="NVarChar(7) NULL")]
        public string Knd {
			get {
				return this._Knd;
			}
			set {
				if ((this._Knd != value)) {
					this.SendPropertyChanging();
					this._Knd = value;
					this.SendPropertyChanged("Knd");
				}
			}
		}
		
		/// <summary>
		/// Decimal(3, 2) holds at most three digits, two after the point, so values range up to
		/// 9.99 in magnitude. Nullable comparisons with != are lifted, so setting null over null
		/// raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", DbType="Decimal(3, 2) NULL,")]
        public System.Nullable<decimal> Version {
			get {
				return this._Version;
			}
			set {
				if ((this._Version != value)) {
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(512) NOT NULL", CanBeNull=false)]
        public string Name {
			get {
				return this._Name;
			}
			set {
				if ((this._Name != value)) {
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OriginalName", DbType="NVarChar(512) NOT NULL", CanBeNull=false)]
        public string OriginalName {
			get {
				return this._OriginalName;
			}
			set {
				if ((this._OriginalName != value)) {
					this.SendPropertyChanging();
					this._OriginalName = value;
					this.SendPropertyChanged("OriginalName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContentType", DbType="Int NOT NULL")]
        public int ContentType {
			get {
				return this._ContentType;
			}
			set {
				if ((this._ContentType != value)) {
					this.SendPropertyChanging();
					this._ContentType = value;
					this.SendPropertyChanged("ContentType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AttachmentType", DbType="Int")]
        public System.Nullable<int> AttachmentType {
			get {
				return this._AttachmentType;
			}
			set {
				if ((this._AttachmentType != value)) {
					this.SendPropertyChanging();
					this._AttachmentType = value;
					this.SendPropertyChanged("AttachmentType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SignatureDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> SignatureDate {
			get {
				return this._SignatureDate;
			}
			set {
				if ((this._SignatureDate != value)) {
					this.SendPropertyChanging();
					this._SignatureDate = value;
					this.SendPropertyChanged("SignatureDate");
				}
			}
		}
		
		/// <summary>
		/// The property name differs from its storage field, and the changed event carries the
		/// property name, RelatedMessageIdentifier.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RelatedMessageID", DbType="NVarChar(50) NULL")]
        public string RelatedMessageIdentifier {
			get {
				return this._RelatedMessageID;
			}
			set {
				if ((this._RelatedMessageID != value)) {
					this.SendPropertyChanging();
					this._RelatedMessageID = value;
					this.SendPropertyChanged("RelatedMessageIdentifier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AcceptState", DbType="Int NOT NULL")]
        public int AcceptState {
			get {
				return this._AcceptState;
			}
			set {
				if ((this._AcceptState != value)) {
					this.SendPropertyChanging();
					this._AcceptState = value;
					this.SendPropertyChanged("AcceptState");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Viewed", DbType="Bit NOT NULL")]
        public bool Viewed {
			get {
				return this._Viewed;
			}
			set {
				if ((this._Viewed != value)) {
					this.SendPropertyChanging();
					this._Viewed = value;
					this.SendPropertyChanged("Viewed");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(512) NULL")]
        public string Description {
			get {
				return this._Description;
			}
			set {
				if ((this._Description != value)) {
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Direction", DbType="TinyInt NOT NULL")]
        public byte Direction {
			get {
				return this._Direction;
			}
			set {
				if ((this._Direction != value)) {
					this.SendPropertyChanging();
					this._Direction = value;
					this.SendPropertyChanged("Direction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RelayTaxDepartmentCode", DbType="Int NOT NULL")]
        public int RelayTaxDepartmentCode {
			get {
				return this._RelayTaxDepartmentCode;
			}
			set {
				if ((this._RelayTaxDepartmentCode != value)) {
					this.SendPropertyChanging();
					this._RelayTaxDepartmentCode = value;
					this.SendPropertyChanged("RelayTaxDepartmentCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxDepartmentCode", DbType="Int NOT NULL")]
        public int TaxDepartmentCode {
			get {
				return this._TaxDepartmentCode;
			}
			set {
				if ((this._TaxDepartmentCode != value)) {
					this.SendPropertyChanging();
					this._TaxDepartmentCode = value;
					this.SendPropertyChanged("TaxDepartmentCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SentReceiveDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> SentReceiveDate {
			get {
				return this._SentReceiveDate;
			}
			set {
				if ((this._SentReceiveDate != value)) {
					this.SendPropertyChanging();
					this._SentReceiveDate = value;
					this.SendPropertyChanged("SentReceiveDate");
				}
			}
		}
		
		/// <summary>
		/// Assigning here replaces every bit at once; SetFlags and the boolean wrappers above all
		/// funnel through this setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Flags", DbType="Int NOT NULL")]
        public int Flags {
			get {
				return this._Flags;
			}
			set {
				if ((this._Flags != value)) {
					this.SendPropertyChanging();
					this._Flags = value;
					this.SendPropertyChanged("Flags");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxDepartmentConfirmDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> TaxDepartmentConfirmDate {
			get {
				return this._TaxDepartmentConfirmDate;
			}
			set {
				if ((this._TaxDepartmentConfirmDate != value)) {
					this.SendPropertyChanging();
					this._TaxDepartmentConfirmDate = value;
					this.SendPropertyChanged("TaxDepartmentConfirmDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Order693ContentType", DbType="Int NOT NULL")]
        public int Order693ContentType {
			get {
				return this._Order693ContentType;
			}
			set {
				if ((this._Order693ContentType != value)) {
					this.SendPropertyChanging();
					this._Order693ContentType = value;
					this.SendPropertyChanged("Order693ContentType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PostServerConfirmDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> PostServerConfirmDate {
			get {
				return this._PostServerConfirmDate;
			}
			set {
				if ((this._PostServerConfirmDate != value)) {
					this.SendPropertyChanging();
					this._PostServerConfirmDate = value;
					this.SendPropertyChanged("PostServerConfirmDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CheckState", DbType="TINYINT")]
		public byte CheckState {
			get {
				return this._CheckState;
			}
			set {
				if ((this._CheckState != value)) {
					this.SendPropertyChanging();
					this._CheckState = value;
					this.SendPropertyChanged("CheckState");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CryptDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> CryptDate {
			get {
				return this._CryptDate;
			}
			set {
				if ((this._CryptDate != value)) {
					this.SendPropertyChanging();
					this._CryptDate = value;
					this.SendPropertyChanged("CryptDate");
				}
			}
		}
		
		/// <summary>
		/// Guarded against the _Store1 reference, that is ProcurationStore, not against Store.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcurationStoreId", DbType="BigInt NULL", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<long> ProcurationStoreId {
			get {
				return this._ProcurationStoreId;
			}
			set {
				if ((this._ProcurationStoreId != value)) {
					if (this._Store1.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ProcurationStoreId = value;
					this.SendPropertyChanged("ProcurationStoreId");
				}
			}
		}
		
		/// <summary>
		/// Backed by _TopDocumentId; the changed event reports TopDocumentIdentifier.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TopDocumentId", DbType="NVarChar(50)")]
		public string TopDocumentIdentifier {
			get {
				return this._TopDocumentId;
			}
			set {
				if ((this._TopDocumentId != value)) {
					this.SendPropertyChanging();
					this._TopDocumentId = value;
					this.SendPropertyChanged("TopDocumentIdentifier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsSynchronized", DbType="bit not null")]
		public bool IsSynchronized {
			get {
				return this._IsSynchronized;
			}
			set {
				if ((this._IsSynchronized != value)) {
					this.SendPropertyChanging();
					this._IsSynchronized = value;
					this.SendPropertyChanged("IsSynchronized");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsExternalMigrated", DbType="bit not null")]
		public bool IsExternalMigrated {
			get {
				return this._IsExternalMigrated;
			}
			set {
				if ((this._IsExternalMigrated != value)) {
					this.SendPropertyChanging();
					this._IsExternalMigrated = value;
					this.SendPropertyChanged("IsExternalMigrated");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Theme", DbType="NVarChar(1024) NULL")]
		public string Theme {
			get {
				return this._Theme;
			}
			set {
				if ((this._Theme != value)) {
					this.SendPropertyChanging();
					this._Theme = value;
					this.SendPropertyChanged("Theme");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InitialDocumentIdentifier", DbType="NVarChar(50) NULL")]
		public string InitialDocumentIdentifier {
			get {
				return this._InitialDocumentIdentifier;
			}
			set {
				if ((this._InitialDocumentIdentifier != value)) {
					this.SendPropertyChanging();
					this._InitialDocumentIdentifier = value;
					this.SendPropertyChanged("InitialDocumentIdentifier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserLogin", DbType="NVarChar(256) NULL")]
		public string UserLogin {
			get {
				return this._UserLogin;
			}
			set {
				if ((this._UserLogin != value)) {
					this.SendPropertyChanging();
					this._UserLogin = value;
					this.SendPropertyChanged("UserLogin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SessionIdentifier", DbType="NVarChar(50) NULL")]
		public string SessionIdentifier {
			get {
				return this._SessionIdentifier;
			}
			set {
				if ((this._SessionIdentifier != value)) {
					this.SendPropertyChanging();
					this._SessionIdentifier = value;
					this.SendPropertyChanged("SessionIdentifier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsAnswered", DbType="bit not null")]
		public bool IsAnswered {
			get {
				return this._IsAnswered;
			}
			set {
				if ((this._IsAnswered != value)) {
					this.SendPropertyChanging();
					this._IsAnswered = value;
					this.SendPropertyChanged("IsAnswered");
				}
			}
		}
		
		/// <summary>
		/// The setter replaces the contents of the existing set through Assign rather than swapping
		/// in the passed object, so the callbacks wired in the constructor stay attached.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Document_Signature", Storage="_Signatures", ThisKey="ID", OtherKey="DocumentID")]
		public EntitySet<Signature> Signatures {
			get {
				return this._Signatures;
			}
			set {
				this._Signatures.Assign(value);
			}
		}
		
		/// <summary>
		/// Same Assign pattern as Signatures, keyed by this document's ID against DocumentID on
		/// each Tax.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Document_Tax", Storage="_Taxes", ThisKey="ID", OtherKey="DocumentID")]
		public EntitySet<Tax> Taxes {
			get {
				return this._Taxes;
			}
			set {
				this._Taxes.Assign(value);
			}
		}
		
		/// <summary>
		/// Same Assign pattern, joining ID to HistoryRecord.DocumentID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Document_HistoryRecord", Storage="_HistoryRecords", ThisKey="ID", OtherKey="DocumentID")]
		public EntitySet<HistoryRecord> HistoryRecords {
			get {
				return this._HistoryRecords;
			}
			set {
				this._HistoryRecords.Assign(value);
			}
		}
		
		/// <summary>
		/// Same Assign pattern, joining ID to AsAttachProperty.DocumentID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Document_AsAttachProperty", Storage="_AsAttachProperties", ThisKey="ID", OtherKey="DocumentID")]
		public EntitySet<AsAttachProperty> AsAttachProperties {
			get {
				return this._AsAttachProperties;
			}
			set {
				this._AsAttachProperties.Assign(value);
			}
		}
		
		/// <summary>
		/// Same Assign pattern, joining ID to ReportingData.DocumentID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Document_ReportingData", Storage="_ReportingDatas", ThisKey="ID", OtherKey="DocumentID")]
		public EntitySet<ReportingData> ReportingDatas {
			get {
				return this._ReportingDatas;
			}
			set {
				this._ReportingDatas.Assign(value);
			}
		}
		
		/// <summary>
		/// The reference is compared by identity before assignment, so reassigning the same Store
		/// object raises no events. After assignment _Store counts as assigned, and from then on
		/// the StoreID setter throws on any change.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Store_Document", Storage="_Store", ThisKey="StoreID", OtherKey="ID", IsForeignKey=true)]
		public Store Store {
			get {
				return this._Store.Entity;
			}
			set {
				if ((this._Store.Entity != value)) {
					this.SendPropertyChanging();
					this._Store.Entity = value;
					this.SendPropertyChanged("Store");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as Store, for the TaxRoute matched through RouteID; once assigned, RouteID
		/// can no longer be set directly.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxRoute_Document", Storage="_Route", ThisKey="RouteID", OtherKey="ID", IsForeignKey=true)]
		public TaxRoute Route 
	    {
			get {
				return this._Route.Entity;
			}
			set {
				if ((this._Route.Entity != value)) {
					this.SendPropertyChanging();
					this._Route.Entity = value;
					this.SendPropertyChanged("Route");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as Store, but through _Store1 and ProcurationStoreId.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Store_Document1", Storage="_Store1", ThisKey="ProcurationStoreId", OtherKey="ID", IsForeignKey=true)]
		public Store ProcurationStore {
			get {
				return this._Store1.Entity;
			}
			set {
				if ((this._Store1.Entity != value)) {
					this.SendPropertyChanging();
					this._Store1.Entity = value;
					this.SendPropertyChanged("ProcurationStore");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before a field changes, with the shared empty-name arguments; the null check
		/// makes the call a no-op when nobody has subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new arguments on each call carrying the public property name, not the storage
		/// field name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the Signatures set when an entity is added. It raises PropertyChanging on this
		/// document first, then points the child's Document at this instance so both sides of the
		/// link agree.
		/// </summary>
		private void attach_Signatures(Signature entity) {
			this.SendPropertyChanging();
			entity.Document = this;
		}
		
		/// <summary>
		/// Called when a signature is removed from the set; it clears the child's back-reference.
		/// </summary>
		private void detach_Signatures(Signature entity) {
			this.SendPropertyChanging();
			entity.Document = null;
		}
		
		/// <summary>
		/// Same attach pattern for Taxes.
		/// </summary>
		private void attach_Taxes(Tax entity) {
			this.SendPropertyChanging();
			entity.Document = this;
		}
		
		/// <summary>
		/// Same detach pattern for Taxes.
		/// </summary>
		private void detach_Taxes(Tax entity) {
			this.SendPropertyChanging();
			entity.Document = null;
		}
		
		/// <summary>
		/// Same attach pattern for HistoryRecords.
		/// </summary>
		private void attach_HistoryRecords(HistoryRecord entity) {
			this.SendPropertyChanging();
			entity.Document = this;
		}
		
		/// <summary>
		/// Same detach pattern for HistoryRecords.
		/// </summary>
		private void detach_HistoryRecords(HistoryRecord entity) {
			this.SendPropertyChanging();
			entity.Document = null;
		}
		
		/// <summary>
		/// Same attach pattern for AsAttachProperties.
		/// </summary>
		private void attach_AsAttachProperties(AsAttachProperty entity) {
			this.SendPropertyChanging();
			entity.Document = this;
		}
		
		/// <summary>
		/// Same detach pattern for AsAttachProperties.
		/// </summary>
		private void detach_AsAttachProperties(AsAttachProperty entity) {
			this.SendPropertyChanging();
			entity.Document = null;
		}
		
		/// <summary>
		/// Same attach pattern for ReportingDatas.
		/// </summary>
		private void attach_ReportingDatas(ReportingData entity) {
			this.SendPropertyChanging();
			entity.Document = this;
		}
		
		/// <summary>
		/// Same detach pattern for ReportingDatas.
		/// </summary>
		private void detach_ReportingDatas(ReportingData entity) {
			this.SendPropertyChanging();
			entity.Document = null;
		}
	}
}
