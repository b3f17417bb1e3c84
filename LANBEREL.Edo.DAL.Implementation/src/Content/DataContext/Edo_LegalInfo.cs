/*
 * Maps one row of dbo.Edo_LegalInfo: an int Type plus string columns of bounded width, which
 * contracting parties reference through their LegalInfoID. Scalar setters follow the same sequence
 * as the party's: compare, Changing hook, PropertyChanging, store, PropertyChanged, Changed hook.
 * This ensures a DataContext sees every real change. The one relation is a collection of parties.
 * Its attach and detach callbacks assign or clear each party's Edo_LegalInfo reference, and that
 * reference's setter writes the party's LegalInfoID and keeps this collection in step.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;

namespace LANBEREL.Edo.DAL.Implementation.Content.DataContext
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Edo_LegalInfo")]
	public partial class Edo_LegalInfo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared argument with no member name, reused for every PropertyChanging so each
		/// notification allocates nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Database identity key, 0 on a new object until the insert syncs the generated value
		/// back. Parties copy it into their LegalInfoID when this object is assigned to them.
		/// </summary>
		private long _ID;
		
		/// <summary>
		/// Stored as a plain int; the setter accepts any value, and nothing in this class restricts
		/// its range.
		/// </summary>
		private int _Type;
		
		/// <summary>
		/// The only string column mapped as NOT NULL; every other string here maps to a nullable
		/// column.
		/// </summary>
		private string _Inn;
		
		private string _Kpp;
		
		private string _OrganizationName;
		
		private string _FirstName;
		
		private string _LastName;
		
		private string _MiddleName;
		
		private string _Ogrn;
		
		private string _OKTMO;
		
		private string _OKPO;
		
		private string _OKVED;
		
		private string _BIK;
		
		private string _BankName;
		
		private string _Account;
		
		private string _KorrAccount;

		/// <summary>
		/// Parties whose LegalInfoID equals this ID, created in the constructor with the callbacks
		/// further down.
		/// </summary>
		private EntitySet<Edo_ContractingParty> _Edo_ContractingParties;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIDChanging(long value);
		partial void OnIDChanged();
		partial void OnTypeChanging(int value);
		partial void OnTypeChanged();
		partial void OnInnChanging(string value);
		partial void OnInnChanged();
		partial void OnKppChanging(string value);
		partial void OnKppChanged();
		partial void OnOrganizationNameChanging(string value);
		partial void OnOrganizationNameChanged();
		partial void OnFirstNameChanging(string value);
		partial void OnFirstNameChanged();
		partial void OnLastNameChanging(string value);
		partial void OnLastNameChanged();
		partial void OnMiddleNameChanging(string value);
		partial void OnMiddleNameChanged();
		partial void OnOgrnChanging(string value);
		partial void OnOgrnChanged();
		partial void OnOKTMOChanging(string value);
		partial void OnOKTMOChanged();
		partial void OnOKPOChanging(string value);
		partial void OnOKPOChanged();
		partial void OnOKVEDChanging(string value);
		partial void OnOKVEDChanged();
		partial void OnBIKChanging(string value);
		partial void OnBIKChanged();
		partial void OnBankNameChanging(string value);
		partial void OnBankNameChanged();
		partial void OnAccountChanging(string value);
		partial void OnAccountChanged();
		partial void OnKorrAccountChanging(string value);
		partial void OnKorrAccountChanged();
		#endregion
		
		public Edo_LegalInfo()
		{
			// The callbacks run on every add and remove, so editing this set also moves the
			// parties' references and keys.
			this._Edo_ContractingParties = new EntitySet<Edo_ContractingParty>(new Action<Edo_ContractingParty>(this.attach_Edo_ContractingParties), new Action<Edo_ContractingParty>(this.detach_Edo_ContractingParties));
			// Called after the set exists, so a custom OnCreated can use it.
			OnCreated();
		}

		/// <summary>
		/// Generated by the database and read back after insert; the insert does not send a value
		/// set here beforehand.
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
				// Equal values are ignored. Strings compare by content, so reassigning the same
				// text raises no events and does not dirty the row.
				if ((this._ID != value))
				{
					// The Changing hook gets the new value before anything changes.
					// PropertyChanging then fires while the old value is still in the field, so
					// the tracker can keep the original.
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="Int NOT NULL")]
		public int Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.OnTypeChanging(value);
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
					this.OnTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(12) and CanBeNull=false describe the column. The setter itself does no null or
		/// length checking.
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
					this.OnInnChanging(value);
					this.SendPropertyChanging();
					this._Inn = value;
					this.SendPropertyChanged("Inn");
					this.OnInnChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Kpp", DbType="NVarChar(9)")]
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
					this.OnKppChanging(value);
					this.SendPropertyChanging();
					this._Kpp = value;
					this.SendPropertyChanged("Kpp");
					this.OnKppChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrganizationName", DbType="NVarChar(80)")]
		public string OrganizationName
		{
			get
			{
				return this._OrganizationName;
			}
			set
			{
				if ((this._OrganizationName != value))
				{
					this.OnOrganizationNameChanging(value);
					this.SendPropertyChanging();
					this._OrganizationName = value;
					this.SendPropertyChanged("OrganizationName");
					this.OnOrganizationNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstName", DbType="NVarChar(80)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastName", DbType="NVarChar(80)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MiddleName", DbType="NVarChar(80)")]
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
					this.OnMiddleNameChanging(value);
					this.SendPropertyChanging();
					this._MiddleName = value;
					this.SendPropertyChanged("MiddleName");
					this.OnMiddleNameChanged();
				}
			}
		}
		
		/// <summary>
		/// Column widths vary by field: 40 here, 8 for OKPO and OKVED, and 20 for both accounts.
		/// None of them are checked by the setters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ogrn", DbType="NVarChar(40)")]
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
					this.OnOgrnChanging(value);
					this.SendPropertyChanging();
					this._Ogrn = value;
					this.SendPropertyChanged("Ogrn");
					this.OnOgrnChanged();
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
					this.OnOKTMOChanging(value);
					this.SendPropertyChanging();
					this._OKTMO = value;
					this.SendPropertyChanged("OKTMO");
					this.OnOKTMOChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OKPO", DbType="NVarChar(8)")]
		public string OKPO
		{
			get
			{
				return this._OKPO;
			}
			set
			{
				if ((this._OKPO != value))
				{
					this.OnOKPOChanging(value);
					this.SendPropertyChanging();
					this._OKPO = value;
					this.SendPropertyChanged("OKPO");
					this.OnOKPOChanged();
				}
			}
		}
		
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
					this.OnOKVEDChanging(value);
					this.SendPropertyChanging();
					this._OKVED = value;
					this.SendPropertyChanged("OKVED");
					this.OnOKVEDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BIK", DbType="NVarChar(9)")]
		public string BIK
		{
			get
			{
				return this._BIK;
			}
			set
			{
				if ((this._BIK != value))
				{
					this.OnBIKChanging(value);
					this.SendPropertyChanging();
					this._BIK = value;
					this.SendPropertyChanged("BIK");
					this.OnBIKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BankName", DbType="NVarChar(75)")]
		public string BankName
		{
			get
			{
				return this._BankName;
			}
			set
			{
				if ((this._BankName != value))
				{
					this.OnBankNameChanging(value);
					this.SendPropertyChanging();
					this._BankName = value;
					this.SendPropertyChanged("BankName");
					this.OnBankNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Account", DbType="NVarChar(20)")]
		public string Account
		{
			get
			{
				return this._Account;
			}
			set
			{
				if ((this._Account != value))
				{
					this.OnAccountChanging(value);
					this.SendPropertyChanging();
					this._Account = value;
					this.SendPropertyChanged("Account");
					this.OnAccountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KorrAccount", DbType="NVarChar(20)")]
		public string KorrAccount
		{
			get
			{
				return this._KorrAccount;
			}
			set
			{
				if ((this._KorrAccount != value))
				{
					this.OnKorrAccountChanging(value);
					this.SendPropertyChanging();
					this._KorrAccount = value;
					this.SendPropertyChanged("KorrAccount");
					this.OnKorrAccountChanged();
				}
			}
		}
		
		/// <summary>
		/// ThisKey is ID and OtherKey is LegalInfoID. This is the side without IsForeignKey,
		/// because the key column lives on Edo_ContractingParty.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Edo_LegalInfo_Edo_ContractingParty", Storage="_Edo_ContractingParties", ThisKey="ID", OtherKey="LegalInfoID")]
		public EntitySet<Edo_ContractingParty> Edo_ContractingParties
		{
			get
			{
				return this._Edo_ContractingParties;
			}
			set
			{
				// Assign refills the existing set object, so its callbacks stay wired.
				this._Edo_ContractingParties.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Notifies the tracker before a change; with no subscriber it does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Passes the changed member's name to any PropertyChanged listeners.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a party is added to the set. It announces a change on this object, then sets
		/// the party's reference. That setter removes the party from any earlier legal info's set,
		/// stores this object and writes this ID into the party's LegalInfoID.
		/// </summary>
		private void attach_Edo_ContractingParties(Edo_ContractingParty entity)
		{
			this.SendPropertyChanging();
			// If the add started from the party's own Edo_LegalInfo setter, its reference already
			// equals this object and is marked assigned, so this nested call changes nothing.
			entity.Edo_LegalInfo = this;
		}
		
		/// <summary>
		/// Runs when a party is removed. Clearing its reference sets its LegalInfoID to 0, and
		/// because that association has DeleteOnNull, the party is deleted at the next
		/// SubmitChanges.
		/// </summary>
		private void detach_Edo_ContractingParties(Edo_ContractingParty entity)
		{
			this.SendPropertyChanging();
			// If the removal started in the party's own setter, its reference is already null and
			// marked assigned, so this nested call finds no change.
			entity.Edo_LegalInfo = null;
		}
	}
}
