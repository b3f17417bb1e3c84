/*
 * Maps one row of the dbo.[OS.Worker] table for LINQ to SQL and keeps a worker's scalar fields,
 * foreign-key IDs and related entities consistent in memory. Every scalar setter follows one
 * order: it skips equal values, calls the per-property Changing hook, raises PropertyChanging,
 * stores the value, raises PropertyChanged, then calls the Changed hook. A foreign key can be set
 * through its ID property or through the matching navigation property. Once the navigation
 * reference has a loaded or assigned value, the ID setter throws, and the navigation setter writes
 * the ID field itself. IsFired derives a dismissal flag from the termination order fields.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.ComponentModel;
using System.Data.SqlTypes;
using LANBEREL.Utility.Extensions;


namespace LANBEREL.OrgStructure.DAL.Implementation.Content.DataContext
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.[OS.Worker]")]
	public partial class Worker : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance is passed with every PropertyChanging event. Its property name is
		/// empty, so listeners learn only that this worker is about to change, not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Holds 0 on a new worker until the row is inserted; the database-generated identity is
		/// then copied back because of AutoSync.OnInsert on ID.
		/// </summary>
		private long _ID;
		
		private string _Identifier;
		
		private string _FirstName;
		
		private string _LastName;
		
		private string _Patronymic;
		
		private string _SNILS;
		
		private string _INN;
		
		private string _OfficePhoneNumber;
		
		private string _PersonalPhoneNumber;
		
		private System.Nullable<System.DateTime> _Birthday;
		
		private string _RegNumberForForeignPerson;
		
		private string _ReqiusiteOfDocumentForStatusConfirm;
		
		private string _PersonnelNumber;
		
		private System.Nullable<System.DateTime> _RecruitmentDate;
		
		private string _NumberOfRecruitmentOrder;
		
		private System.Nullable<System.DateTime> _TerminationDate;
		
		private string _NumberOfTerminationOrder;
		
		private System.Nullable<System.DateTime> _TerminationOrderDate;
		
		private string _CitizenshipCode;

		/// <summary>
		/// Raw TinyInt code, 0 to 255 or null; nothing in this class limits which codes are stored.
		/// </summary>
		private Nullable<byte> _WorkingConditions;
		
		/// <summary>
		/// The three address keys each pair with their own EntityRef below and their own Workers
		/// collection on Address, so they must never be cross-wired.
		/// </summary>
		private System.Nullable<long> _RegistrationAddressID;
		
		private System.Nullable<long> _RealAddressID;
		
		private System.Nullable<long> _ForeignAddressID;

		/// <summary>
		/// Status, Gender and WorkType, like _WorkingConditions, hold raw byte codes with no range
		/// or meaning check here.
		/// </summary>
		private Nullable<byte> _Status;

		private Nullable<byte> _Gender;

		private Nullable<byte> _WorkType;

		private System.Nullable<long> _PostID;
		
		private System.Nullable<long> _DivisionID;
		
		/// <summary>
		/// Not nullable, so a worker whose Company is cleared carries 0 here rather than null; see
		/// the Company setter.
		/// </summary>
		private long _CompanyID;
		
		/// <summary>
		/// The HasLoadedOrAssignedValue flag of each foreign-key EntityRef decides whether the
		/// matching ID setter may change its key.
		/// </summary>
		private EntityRef<IdentityDocument> _IdentityDocument;

		private EntityRef<EmploymentContract> _EmploymentContract;

		private EntityRef<Birthplace> _Birthplace;

		private EntityRef<Company> _Company;

		private EntityRef<Division> _Division;

		private EntityRef<Post> _Post;

		/// <summary>
		/// These three references point at the same Address table in three roles. Each stays tied
		/// to one ID field and one Address collection, as the navigation setters show.
		/// </summary>
		private EntityRef<Address> _ForeignAddress;

		private EntityRef<Address> _RealAddress;

		private EntityRef<Address> _RegistrationAddress;

		#region Инфраструктура расширяемости (Partial методы)
		/// <summary>
		/// When no other part of Worker implements a hook, the compiler drops the call, so it costs
		/// nothing. An implemented Changing hook runs before PropertyChanging and before the field
		/// is written, so throwing there cancels the assignment with nothing changed.
		/// </summary>
		partial void OnCreated();
		partial void OnIDChanging(long value);
		partial void OnIDChanged();
		partial void OnIdentifierChanging(string value);
		partial void OnIdentifierChanged();
		partial void OnFirstNameChanging(string value);
		partial void OnFirstNameChanged();
		partial void OnLastNameChanging(string value);
		partial void OnLastNameChanged();
		partial void OnPatronymicChanging(string value);
		partial void OnPatronymicChanged();
		partial void OnSNILSChanging(string value);
		partial void OnSNILSChanged();
		partial void OnINNChanging(string value);
		partial void OnINNChanged();
		partial void OnOfficePhoneNumberChanging(string value);
		partial void OnOfficePhoneNumberChanged();
		partial void OnPersonalPhoneNumberChanging(string value);
		partial void OnPersonalPhoneNumberChanged();
		partial void OnBirthdayChanging(System.Nullable<System.DateTime> value);
		partial void OnBirthdayChanged();
		partial void OnRegNumberForForeignPersonChanging(string value);
		partial void OnRegNumberForForeignPersonChanged();
		partial void OnReqiusiteOfDocumentForStatusConfirmChanging(string value);
		partial void OnReqiusiteOfDocumentForStatusConfirmChanged();
		partial void OnPersonnelNumberChanging(string value);
		partial void OnPersonnelNumberChanged();
		partial void OnRecruitmentDateChanging(System.Nullable<System.DateTime> value);
		partial void OnRecruitmentDateChanged();
		partial void OnNumberOfRecruitmentOrderChanging(string value);
		partial void OnNumberOfRecruitmentOrderChanged();
		partial void OnTerminationDateChanging(System.Nullable<System.DateTime> value);
		partial void OnTerminationDateChanged();
		partial void OnNumberOfTerminationOrderChanging(string value);
		partial void OnNumberOfTerminationOrderChanged();
		partial void OnTerminationOrderDateChanging(System.Nullable<System.DateTime> value);
		partial void OnTerminationOrderDateChanged();
		/// <summary>
		/// These hooks belong to the Citizenship property, whose value is stored in
		/// _CitizenshipCode.
		/// </summary>
		partial void OnCitizenshipChanging(string value);
		partial void OnCitizenshipChanged();
		partial void OnWorkingConditionsChanging(Nullable<byte> value);
		partial void OnWorkingConditionsChanged();
		partial void OnRegistrationAddressIDChanging(System.Nullable<long> value);
		partial void OnRegistrationAddressIDChanged();
		partial void OnRealAddressIDChanging(System.Nullable<long> value);
		partial void OnRealAddressIDChanged();
		partial void OnForeignAddressIDChanging(System.Nullable<long> value);
		partial void OnForeignAddressIDChanged();
		partial void OnStatusChanging(Nullable<byte> value);
		partial void OnStatusChanged();
		partial void OnGenderChanging(Nullable<byte> value);
		partial void OnGenderChanged();
		partial void OnWorkTypeChanging(Nullable<byte> value);
		partial void OnWorkTypeChanged();
		partial void OnPostIDChanging(System.Nullable<long> value);
		partial void OnPostIDChanged();
		partial void OnDivisionIDChanging(System.Nullable<long> value);
		partial void OnDivisionIDChanged();
		partial void OnCompanyIDChanging(long value);
		partial void OnCompanyIDChanged();
        #endregion
		
		/// <summary>
		/// Resets every association to an empty EntityRef, so each navigation property reads null
		/// and HasLoadedOrAssignedValue stays false until the reference is loaded or assigned.
		/// </summary>
		public Worker()
		{
			this._IdentityDocument = default(EntityRef<IdentityDocument>);
			this._EmploymentContract = default(EntityRef<EmploymentContract>);
			this._Birthplace = default(EntityRef<Birthplace>);
			this._Company = default(EntityRef<Company>);
			this._Division = default(EntityRef<Division>);
			this._Post = default(EntityRef<Post>);
			this._ForeignAddress = default(EntityRef<Address>);
			this._RealAddress = default(EntityRef<Address>);
			this._RegistrationAddress = default(EntityRef<Address>);
			// Runs last, so an implementation of OnCreated sees the references already reset and
			// may assign them itself.
			OnCreated();
		}

		/// <summary>
		/// The database generates this value; after SubmitChanges inserts the row,
		/// AutoSync.OnInsert writes the new identity into _ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID {
			get {
				return this._ID;
			}
			set {
				// The equality test means assigning the current value raises no events and leaves
				// the entity unmodified in the change tracker; every setter below does the same.
				if ((this._ID != value))
				{
					// The hook must run first so it can veto by throwing. PropertyChanging must
					// fire before the field is written, so a tracking data context can copy the
					// original values while they still hold.
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
        
        /// <summary>
        /// Identifier, FirstName and LastName map to NOT NULL columns. The setters accept null, but
        /// a worker holding null in any of them is rejected by the database when it is submitted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Identifier", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Identifier {
			get {
				return this._Identifier;
			}
			set {
				// String inequality compares contents case-sensitively. Replacing "ivanov" with
				// "Ivanov" therefore counts as a change and raises both events, while an equal
				// string from another instance does not.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstName", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
					this.OnFirstNameChanging(value);
					this.SendPropertyChanging();
					this._FirstName = value;
					this.SendPropertyChanged("FirstName");
					this.OnFirstNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastName", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
					this.OnLastNameChanging(value);
					this.SendPropertyChanging();
					this._LastName = value;
					this.SendPropertyChanged("LastName");
					this.OnLastNameChanged();
				}
			}
		}
		
		/// <summary>
		/// Unlike the first and last name, the patronymic column allows null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Patronymic", DbType="NVarChar(50)")]
		public string Patronymic
		{
			get
			{
				return this._Patronymic;
			}
			set
			{
				if ((this._Patronymic != value))
				{
					this.OnPatronymicChanging(value);
					this.SendPropertyChanging();
					this._Patronymic = value;
					this.SendPropertyChanged("Patronymic");
					this.OnPatronymicChanged();
				}
			}
		}
		
		/// <summary>
		/// SNILS and INN columns hold at most 11 and 12 characters. The setters check neither
		/// length nor content, so a longer value is rejected only by the database on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SNILS", DbType="NVarChar(11)")]
		public string SNILS
		{
			get
			{
				return this._SNILS;
			}
			set
			{
				if ((this._SNILS != value))
				{
					this.OnSNILSChanging(value);
					this.SendPropertyChanging();
					this._SNILS = value;
					this.SendPropertyChanged("SNILS");
					this.OnSNILSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INN", DbType="NVarChar(12)")]
		public string INN
		{
			get
			{
				return this._INN;
			}
			set
			{
				if ((this._INN != value))
				{
					this.OnINNChanging(value);
					this.SendPropertyChanging();
					this._INN = value;
					this.SendPropertyChanged("INN");
					this.OnINNChanged();
				}
			}
		}
		
		/// <summary>
		/// Both phone numbers are free text up to 50 characters with no format check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OfficePhoneNumber", DbType="NVarChar(50)")]
		public string OfficePhoneNumber
		{
			get
			{
				return this._OfficePhoneNumber;
			}
			set
			{
				if ((this._OfficePhoneNumber != value))
				{
					this.OnOfficePhoneNumberChanging(value);
					this.SendPropertyChanging();
					this._OfficePhoneNumber = value;
					this.SendPropertyChanged("OfficePhoneNumber");
					this.OnOfficePhoneNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PersonalPhoneNumber", DbType="NVarChar(50)")]
		public string PersonalPhoneNumber
		{
			get
			{
				return this._PersonalPhoneNumber;
			}
			set
			{
				if ((this._PersonalPhoneNumber != value))
				{
					this.OnPersonalPhoneNumberChanging(value);
					this.SendPropertyChanging();
					this._PersonalPhoneNumber = value;
					this.SendPropertyChanged("PersonalPhoneNumber");
					this.OnPersonalPhoneNumberChanged();
				}
			}
		}
		
		/// <summary>
		/// Lifted nullable comparison: null to null counts as equal and raises nothing, while null
		/// to a date, or a date back to null, counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Birthday", DbType="DateTime")]
		public System.Nullable<System.DateTime> Birthday
		{
			get
			{
				return this._Birthday;
			}
			set
			{
				if ((this._Birthday != value))
				{
					this.OnBirthdayChanging(value);
					this.SendPropertyChanging();
					this._Birthday = value;
					this.SendPropertyChanged("Birthday");
					this.OnBirthdayChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RegNumberForForeignPerson", DbType="NVarChar(50)")]
		public string RegNumberForForeignPerson
		{
			get
			{
				return this._RegNumberForForeignPerson;
			}
			set
			{
				if ((this._RegNumberForForeignPerson != value))
				{
					this.OnRegNumberForForeignPersonChanging(value);
					this.SendPropertyChanging();
					this._RegNumberForForeignPerson = value;
					this.SendPropertyChanged("RegNumberForForeignPerson");
					this.OnRegNumberForForeignPersonChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReqiusiteOfDocumentForStatusConfirm", DbType="NVarChar(50)")]
		public string ReqiusiteOfDocumentForStatusConfirm
		{
			get
			{
				return this._ReqiusiteOfDocumentForStatusConfirm;
			}
			set
			{
				if ((this._ReqiusiteOfDocumentForStatusConfirm != value))
				{
					this.OnReqiusiteOfDocumentForStatusConfirmChanging(value);
					this.SendPropertyChanging();
					this._ReqiusiteOfDocumentForStatusConfirm = value;
					this.SendPropertyChanged("ReqiusiteOfDocumentForStatusConfirm");
					this.OnReqiusiteOfDocumentForStatusConfirmChanged();
				}
			}
		}
		
		/// <summary>
		/// The column fits at most 5 characters; a longer value is not rejected here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PersonnelNumber", DbType="NVarChar(5)")]
		public string PersonnelNumber
		{
			get
			{
				return this._PersonnelNumber;
			}
			set
			{
				if ((this._PersonnelNumber != value))
				{
					this.OnPersonnelNumberChanging(value);
					this.SendPropertyChanging();
					this._PersonnelNumber = value;
					this.SendPropertyChanged("PersonnelNumber");
					this.OnPersonnelNumberChanged();
				}
			}
		}
		
		/// <summary>
		/// No check ties RecruitmentDate to TerminationDate, so the two dates are stored in
		/// whatever order they are given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RecruitmentDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> RecruitmentDate
		{
			get
			{
				return this._RecruitmentDate;
			}
			set
			{
				if ((this._RecruitmentDate != value))
				{
					this.OnRecruitmentDateChanging(value);
					this.SendPropertyChanging();
					this._RecruitmentDate = value;
					this.SendPropertyChanged("RecruitmentDate");
					this.OnRecruitmentDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumberOfRecruitmentOrder", DbType="NVarChar(20)")]
		public string NumberOfRecruitmentOrder
		{
			get
			{
				return this._NumberOfRecruitmentOrder;
			}
			set
			{
				if ((this._NumberOfRecruitmentOrder != value))
				{
					this.OnNumberOfRecruitmentOrderChanging(value);
					this.SendPropertyChanging();
					this._NumberOfRecruitmentOrder = value;
					this.SendPropertyChanged("NumberOfRecruitmentOrder");
					this.OnNumberOfRecruitmentOrderChanged();
				}
			}
		}
		
		/// <summary>
		/// IsFired does not read this date; only the termination order number and order date decide
		/// it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminationDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> TerminationDate
		{
			get
			{
				return this._TerminationDate;
			}
			set
			{
				if ((this._TerminationDate != value))
				{
					this.OnTerminationDateChanging(value);
					this.SendPropertyChanging();
					this._TerminationDate = value;
					this.SendPropertyChanged("TerminationDate");
					this.OnTerminationDateChanged();
				}
			}
		}
		
		/// <summary>
		/// This order number and TerminationOrderDate are the two inputs of IsFired.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumberOfTerminationOrder", DbType="NVarChar(20)")]
		public string NumberOfTerminationOrder
		{
			get
			{
				return this._NumberOfTerminationOrder;
			}
			set
			{
				if ((this._NumberOfTerminationOrder != value))
				{
					this.OnNumberOfTerminationOrderChanging(value);
					this.SendPropertyChanging();
					this._NumberOfTerminationOrder = value;
					this.SendPropertyChanged("NumberOfTerminationOrder");
					this.OnNumberOfTerminationOrderChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminationOrderDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> TerminationOrderDate
		{
			get
			{
				return this._TerminationOrderDate;
			}
			set
			{
				if ((this._TerminationOrderDate != value))
				{
					this.OnTerminationOrderDateChanging(value);
					this.SendPropertyChanging();
					this._TerminationOrderDate = value;
					this.SendPropertyChanged("TerminationOrderDate");
					this.OnTerminationOrderDateChanged();
				}
			}
		}
		
		/// <summary>
		/// The property name differs from its storage field, and the PropertyChanged notification
		/// uses the property name "Citizenship".
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CitizenshipCode", DbType="NVarChar(70)")]
		public string Citizenship
		{
			get
			{
				return this._CitizenshipCode;
			}
			set
			{
				if ((this._CitizenshipCode != value))
				{
					this.OnCitizenshipChanging(value);
					this.SendPropertyChanging();
					this._CitizenshipCode = value;
					this.SendPropertyChanged("Citizenship");
					this.OnCitizenshipChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkingConditions", DbType="TinyInt")]
		public Nullable<byte> WorkingConditions
		{
			get
			{
				return this._WorkingConditions;
			}
			set
			{
				if ((this._WorkingConditions != value))
				{
					this.OnWorkingConditionsChanging(value);
					this.SendPropertyChanging();
					this._WorkingConditions = value;
					this.SendPropertyChanged("WorkingConditions");
					this.OnWorkingConditionsChanged();
				}
			}
		}
		
		/// <summary>
		/// The key may change only while no RegistrationAddress entity is loaded or assigned;
		/// otherwise the exception fires before any hook or event. In that state the association
		/// has to be changed through RegistrationAddress instead.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RegistrationAddressID", DbType="BigInt")]
		public System.Nullable<long> RegistrationAddressID
		{
			get
			{
				return this._RegistrationAddressID;
			}
			set
			{
				// The guard sits inside the equality test, so writing back the ID already stored
				// never throws, even when the address entity is loaded.
				if ((this._RegistrationAddressID != value))
				{
					if (this._RegistrationAddress.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnRegistrationAddressIDChanging(value);
					this.SendPropertyChanging();
					this._RegistrationAddressID = value;
					this.SendPropertyChanged("RegistrationAddressID");
					this.OnRegistrationAddressIDChanged();
				}
			}
		}

		/// <summary>
		/// Same rule as RegistrationAddressID: once RealAddress has a loaded or assigned entity,
		/// only the RealAddress setter may change this key.
		/// </summary>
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
					if (this._RealAddress.HasLoadedOrAssignedValue)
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
		
		/// <summary>
		/// Same rule for the foreign address: once ForeignAddress is loaded or assigned, change it
		/// through ForeignAddress.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForeignAddressID", DbType="BigInt")]
		public System.Nullable<long> ForeignAddressID
		{
			get
			{
				return this._ForeignAddressID;
			}
			set
			{
				if ((this._ForeignAddressID != value))
				{
					if (this._ForeignAddress.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnForeignAddressIDChanging(value);
					this.SendPropertyChanging();
					this._ForeignAddressID = value;
					this.SendPropertyChanged("ForeignAddressID");
					this.OnForeignAddressIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="TinyInt")]
		public Nullable<byte> Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				if ((this._Status != value))
				{
					this.OnStatusChanging(value);
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
					this.OnStatusChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Gender", DbType="TinyInt")]
		public Nullable<byte> Gender
		{
			get
			{
				return this._Gender;
			}
			set
			{
				if ((this._Gender != value))
				{
					this.OnGenderChanging(value);
					this.SendPropertyChanging();
					this._Gender = value;
					this.SendPropertyChanged("Gender");
					this.OnGenderChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkType", DbType="TinyInt")]
		public Nullable<byte> WorkType
		{
			get
			{
				return this._WorkType;
			}
			set
			{
				if ((this._WorkType != value))
				{
					this.OnWorkTypeChanging(value);
					this.SendPropertyChanging();
					this._WorkType = value;
					this.SendPropertyChanged("WorkType");
					this.OnWorkTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Blocked in the same way once a Post entity is loaded or assigned; the Post setter then
		/// keeps _PostID in step.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PostID", DbType="BigInt")]
		public System.Nullable<long> PostID
		{
			get
			{
				return this._PostID;
			}
			set
			{
				if ((this._PostID != value))
				{
					if (this._Post.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPostIDChanging(value);
					this.SendPropertyChanging();
					this._PostID = value;
					this.SendPropertyChanged("PostID");
					this.OnPostIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Blocked once a Division entity is loaded or assigned; use the Division setter to move
		/// the worker between divisions.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DivisionID", DbType="BigInt")]
		public System.Nullable<long> DivisionID
		{
			get
			{
				return this._DivisionID;
			}
			set
			{
				if ((this._DivisionID != value))
				{
					if (this._Division.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDivisionIDChanging(value);
					this.SendPropertyChanging();
					this._DivisionID = value;
					this.SendPropertyChanged("DivisionID");
					this.OnDivisionIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Same guard as the other keys; since the column is NOT NULL, 0 is what remains here after
		/// Company is set to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompanyID", DbType="BigInt NOT NULL")]
		public long CompanyID
		{
			get
			{
				return this._CompanyID;
			}
			set
			{
				if ((this._CompanyID != value))
				{
					if (this._Company.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCompanyIDChanging(value);
					this.SendPropertyChanging();
					this._CompanyID = value;
					this.SendPropertyChanged("CompanyID");
					this.OnCompanyIDChanged();
				}
			}
		}
		
		/// <summary>
		/// One-to-one link matching the worker's own ID to the document's ID. IsForeignKey is
		/// false, so this side writes no key and only keeps both object references in step.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Worker_IdentityDocument", Storage="_IdentityDocument", ThisKey="ID", OtherKey="ID", IsUnique=true, IsForeignKey=false)]
		public IdentityDocument IdentityDocument
		{
			get
			{
				return this._IdentityDocument.Entity;
			}
			set
			{
				IdentityDocument previousValue = this._IdentityDocument.Entity;
				// Also entered when the reference was never loaded or assigned, so even a first
				// assignment of null marks the reference as assigned and raises both events.
				if (((previousValue != value) 
							|| (this._IdentityDocument.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The local reference is cleared before the old document's Worker is
						// reset, so any call from that setter back into this one finds nothing
						// left to detach.
						this._IdentityDocument.Entity = null;
						previousValue.Worker = null;
					}
					this._IdentityDocument.Entity = value;
					if ((value != null))
					{
						// Points the new document back at this worker so both ends agree without a
						// second assignment by the caller.
						value.Worker = this;
					}
					this.SendPropertyChanged("IdentityDocument");
				}
			}
		}
		
		/// <summary>
		/// Same one-to-one pattern as IdentityDocument: the contract row shares the worker's ID,
		/// and the setter detaches the old contract before linking the new one.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Worker_EmploymentContract", Storage="_EmploymentContract", ThisKey="ID", OtherKey="ID", IsUnique=true, IsForeignKey=false)]
		public EmploymentContract EmploymentContract
		{
			get
			{
				return this._EmploymentContract.Entity;
			}
			set
			{
				EmploymentContract previousValue = this._EmploymentContract.Entity;
				if (((previousValue != value) 
							|| (this._EmploymentContract.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._EmploymentContract.Entity = null;
						previousValue.Worker = null;
					}
					this._EmploymentContract.Entity = value;
					if ((value != null))
					{
						value.Worker = this;
					}
					this.SendPropertyChanged("EmploymentContract");
				}
			}
		}
		
		/// <summary>
		/// Same one-to-one pattern again, linking a Birthplace row that shares the worker's ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Worker_Birthplace", Storage="_Birthplace", ThisKey="ID", OtherKey="ID", IsUnique=true, IsForeignKey=false)]
		public Birthplace Birthplace
		{
			get
			{
				return this._Birthplace.Entity;
			}
			set
			{
				Birthplace previousValue = this._Birthplace.Entity;
				if (((previousValue != value) 
							|| (this._Birthplace.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Birthplace.Entity = null;
						previousValue.Worker = null;
					}
					this._Birthplace.Entity = value;
					if ((value != null))
					{
						value.Worker = this;
					}
					this.SendPropertyChanged("Birthplace");
				}
			}
		}
		
		/// <summary>
		/// Компания
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_Worker", Storage="_Company", ThisKey="CompanyID", OtherKey="ID", IsForeignKey=true)]
		public Company Company
		{
			get
			{
				return this._Company.Entity;
			}
			// Moves the worker between the two companies' Workers collections and writes
			// _CompanyID directly. This bypasses the CompanyID setter, so there is no exception,
			// no CompanyID hooks and no "CompanyID" change event.
			set
			{
				Company previousValue = _Company.Entity;
				// Reassigning the same company is skipped unless the reference has never been
				// loaded or assigned.
				if (((previousValue != value) 
							|| (_Company.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						_Company.Entity = null;
						// The old link is cleared first, then the worker is removed from the old
						// company's Workers, so the company it leaves no longer lists it.
						previousValue.Workers.Remove(this);
					}
					_Company.Entity = value;
					if ((value != null))
					{
						value.Workers.Add(this);
						// The key is copied from the company as it is now; for example, a company
						// with ID 7 gives _CompanyID = 7.
						_CompanyID = value.ID;
					}
					else
					{
						// A long cannot hold null, so clearing the company leaves the key at 0.
						_CompanyID = default(long);
					}
					this.SendPropertyChanged("Company");
				}
			}
		}
		
		/// <summary>
		/// Подразделение в котором работает сотрудник
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Division_Worker", Storage="_Division", ThisKey="DivisionID", OtherKey="ID", IsForeignKey=true)]
		public Division Division
		{
			get
			{
				return this._Division.Entity;
			}
			set
			{
				// Same as Company, but _DivisionID is nullable, so clearing the division stores
				// null rather than 0.
				Division previousValue = _Division.Entity;
				if (((previousValue != value) 
							|| (_Division.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						_Division.Entity = null;
						previousValue.Workers.Remove(this);
					}
					_Division.Entity = value;
					if ((value != null))
					{
						value.Workers.Add(this);
						_DivisionID = value.ID;
					}
					else
					{
						_DivisionID = default(Nullable<long>);
					}
					this.SendPropertyChanged("Division");
				}
			}
		}

		/// <summary>
		/// Должность выполняемая сотрудником
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Post_Worker", Storage="_Post", ThisKey="PostID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE")]
		public Post Post
		{
			get
			{
				return this._Post.Entity;
			}
			// The DeleteRule on the mapping only matters for a schema generated from these
			// attributes, for example by DataContext.CreateDatabase. This setter follows the
			// Division pattern, keeping Post.Workers and _PostID in step.
			set
			{
				Post previousValue = _Post.Entity;
				if (((previousValue != value) 
							|| (_Post.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						_Post.Entity = null;
						previousValue.Workers.Remove(this);
					}
					_Post.Entity = value;
					if ((value != null))
					{
						value.Workers.Add(this);
						_PostID = value.ID;
					}
					else
					{
						_PostID = default(Nullable<long>);
					}
					this.SendPropertyChanged("Post");
				}
			}
		}

		/// <summary>
		/// Each Address role uses its own collection: ForeignAddress uses Workers, RealAddress uses
		/// Workers1 and RegistrationAddress uses Workers2. Swapping them would list the worker
		/// under the wrong role on the address.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_Worker", Storage="_ForeignAddress", ThisKey="ForeignAddressID", OtherKey="ID", IsForeignKey=true)]
		public Address ForeignAddress
		{
			get
			{
				return this._ForeignAddress.Entity;
			}
			set
			{
				// Clearing the foreign address stores a null key, not 0, because the key is
				// nullable.
				Address previousValue = _ForeignAddress.Entity;
				if (((previousValue != value) 
							|| (_ForeignAddress.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						_ForeignAddress.Entity = null;
						previousValue.Workers.Remove(this);
					}
					_ForeignAddress.Entity = value;
					if ((value != null))
					{
						value.Workers.Add(this);
						_ForeignAddressID = value.ID;
					}
					else
					{
						_ForeignAddressID = default(Nullable<long>);
					}
					this.SendPropertyChanged("ForeignAddress");
				}
			}
		}
		
		/// <summary>
		/// Реальный адрес
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_Worker1", Storage="_RealAddress", ThisKey="RealAddressID", OtherKey="ID", IsForeignKey=true)]
		public Address RealAddress
		{
			get
			{
				return this._RealAddress.Entity;
			}
			set
			{
				Address previousValue = _RealAddress.Entity;
				if (((previousValue != value) 
							|| (_RealAddress.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						_RealAddress.Entity = null;
						// Workers1 is the collection that pairs with the RealAddress role; using
						// another collection here would break that pairing.
						previousValue.Workers1.Remove(this);
					}
					_RealAddress.Entity = value;
					if ((value != null))
					{
						value.Workers1.Add(this);
						_RealAddressID = value.ID;
					}
					else
					{
						_RealAddressID = default(Nullable<long>);
					}
					this.SendPropertyChanged("RealAddress");
				}
			}
		}
		
		/// <summary>
		/// Адрес прописки
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_Worker2", Storage="_RegistrationAddress", ThisKey="RegistrationAddressID", OtherKey="ID", IsForeignKey=true)]
		public Address RegistrationAddress
		{
			get
			{
				return this._RegistrationAddress.Entity;
			}
			set
			{
				Address previousValue = _RegistrationAddress.Entity;
				if (((previousValue != value) 
							|| (_RegistrationAddress.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						_RegistrationAddress.Entity = null;
						// Workers2 is the collection that pairs with the RegistrationAddress role.
						previousValue.Workers2.Remove(this);
					}
					_RegistrationAddress.Entity = value;
					if ((value != null))
					{
						value.Workers2.Add(this);
						_RegistrationAddressID = value.ID;
					}
					else
					{
						_RegistrationAddressID = default(Nullable<long>);
					}
					this.SendPropertyChanged("RegistrationAddress");
				}
			}
		}
		
		/// <summary>
		/// A tracking data context subscribes here to learn that a worker is about to be edited
		/// before any field changes.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanging with the shared nameless arguments, or does nothing when there
		/// are no subscribers.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, Worker.emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raises PropertyChanged with the given property name, allocating new arguments on each
		/// call; does nothing when there are no subscribers.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Computed on every read from the two termination order fields and never stored. Without a
		/// Column attribute it is not mapped, so it can be evaluated only on loaded workers, not
		/// inside a query translated to SQL. Although typed bool?, the expression always yields
		/// true or false.
		/// </summary>
		public bool? IsFired
		{
			get
			{
				// True when a termination order date is present, or when IsNullEmptyOrWhiteSpace
				// returns false for the order number. For example, no date and a number "15" gives
				// true, while no date and no number gives false; TerminationDate is not consulted.
				return TerminationOrderDate.HasValue || !NumberOfTerminationOrder.IsNullEmptyOrWhiteSpace();
			}
		}
	}
}
