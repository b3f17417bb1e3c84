/*
 * Maps one row of dbo.BankRequisites to an object that LINQ to SQL tracks, and links it to its
 * owning Company. Each column setter runs in the same order: it returns early on an equal value,
 * and otherwise calls the OnXChanging hook, raises PropertyChanging, writes the field, raises
 * PropertyChanged and calls the OnXChanged hook. The Company setter keeps both ends of the link in
 * step. It moves this object between the old and the new company's BankRequisites sets and copies
 * the company's ID into _CompanyID. After the Company reference has been loaded or assigned,
 * CompanyID can change only through Company.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.BankRequisites")]
	public partial class BankRequisite : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared instance with an empty property name is passed with every
		/// PropertyChanging, so handlers learn only that this object is about to change, not which
		/// member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _Identifier;
		
		private string _BIK;
		
		private string _BankName;
		
		private string _Account;
		
		private long _CompanyID;
		
		private bool _IsMain;
		
		private string _KorrAccount;
		
		private EntityRef<Company> _Company;
		
		#region Определения методов расширяемости
		partial void OnCreated();
		partial void OnIDChanging(long value);
		partial void OnIDChanged();
		partial void OnIdentifierChanging(string value);
		partial void OnIdentifierChanged();
		partial void OnBIKChanging(string value);
		partial void OnBIKChanged();
		partial void OnBankNameChanging(string value);
		partial void OnBankNameChanged();
		partial void OnAccountChanging(string value);
		partial void OnAccountChanged();
		partial void OnCompanyIDChanging(long value);
		partial void OnCompanyIDChanged();
		partial void OnIsMainChanging(bool value);
		partial void OnIsMainChanged();
		partial void OnKorrAccountChanging(string value);
		partial void OnKorrAccountChanged();
		#endregion
		
		#region Конструкторы

		public BankRequisite()
		{
			// A default EntityRef has nothing loaded or assigned, so CompanyID stays directly
			// writable until Company is set or loaded.
			this._Company = default(EntityRef<Company>);
			OnCreated();
		}

		#endregion
		
		#region Свойства
		
		/// <summary>
		/// The database assigns this value on insert, and AutoSync.OnInsert has LINQ to SQL write
		/// it back into this field after the insert is submitted.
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
				// Equal values return early, so no hooks or events fire and the change tracker
				// records no edit.
				if ((this._ID != value))
				{
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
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
					this.OnIdentifierChanging(value);
					this.SendPropertyChanging();
					this._Identifier = value;
					this.SendPropertyChanged("Identifier");
					this.OnIdentifierChanged();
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
					// Writing the raw key while a Company entity is loaded or assigned would leave
					// the key and the entity disagreeing, so the LINQ to SQL exception is thrown
					// instead; assign Company to move the row.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsMain", DbType="Bit NOT NULL")]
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
					this.OnIsMainChanging(value);
					this.SendPropertyChanging();
					this._IsMain = value;
					this.SendPropertyChanged("IsMain");
					this.OnIsMainChanged();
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
		/// DeleteOnNull means that setting Company to null marks this row for deletion when changes
		/// are submitted, rather than saving it without an owner.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_BankRequisite", Storage="_Company", ThisKey="CompanyID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Company Company
		{
			get
			{
				return this._Company.Entity;
			}
			set
			{
				Company previousValue = this._Company.Entity;
				// The second test lets even a first assignment of null run, so an unloaded
				// reference becomes explicitly assigned.
				if (((previousValue != value) 
							|| (this._Company.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. The detach callback then sets
						// Company to null again, finds the reference already null and assigned,
						// and does nothing.
						this._Company.Entity = null;
						previousValue.BankRequisites.Remove(this);
					}
					// This is set before Add for the same reason: the attach callback assigns
					// Company to this value again and must see no change.
					this._Company.Entity = value;
					if ((value != null))
					{
						value.BankRequisites.Add(this);
						// The key field is written directly, which skips the guarded CompanyID
						// setter, its hooks and its CompanyID events; only the Company change is
						// announced.
						this._CompanyID = value.ID;
					}
					else
					{
						// With no company, the key falls back to 0.
						this._CompanyID = default(long);
					}
					this.SendPropertyChanged("Company");
				}
			}
		}
		#endregion
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This is raised before every field write; the LINQ to SQL change tracker listens to it to
		/// capture original values before an entity's first edit.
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
