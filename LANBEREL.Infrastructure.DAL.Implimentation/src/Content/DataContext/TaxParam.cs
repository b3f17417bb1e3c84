/*
 * LINQ to SQL entity for dbo.TaxParams rows. A row holds three integer codes and a text identifier
 * and belongs to one Company. The Company reference and the CompanyID column describe the same
 * link and are kept in step. Setting Company updates CompanyID and both companies' TaxParams
 * collections. Changing CompanyID directly is refused once a Company object is loaded or assigned.
 * As in the other entities, scalar setters raise changing and changed events only for values that
 * differ.
 */
#pragma warning disable 1591

namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext
{
    using System;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TaxParams")]
	public class TaxParam : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private int _TaxationSystem;
		
		private int _OtherTaxes;
		
		private int _NDS;
		
		private long _CompanyID;
		
		private string _Identifier;
		
		/// <summary>
		/// Holds the related Company. It loads on first access, unless the context's load options
		/// fetched it with the TaxParam.
		/// </summary>
		private EntityRef<Company> _Company;
		
		public TaxParam()
		{
			// A default EntityRef has no loaded or assigned value yet, which is what the CompanyID
			// setter checks.
			this._Company = default(EntityRef<Company>);
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxationSystem", DbType="Int NOT NULL")]
		public int TaxationSystem
		{
			get
			{
				return this._TaxationSystem;
			}
			set
			{
				if ((this._TaxationSystem != value))
				{
					this.SendPropertyChanging();
					this._TaxationSystem = value;
					this.SendPropertyChanged("TaxationSystem");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OtherTaxes", DbType="Int NOT NULL")]
		public int OtherTaxes
		{
			get
			{
				return this._OtherTaxes;
			}
			set
			{
				if ((this._OtherTaxes != value))
				{
					this.SendPropertyChanging();
					this._OtherTaxes = value;
					this.SendPropertyChanged("OtherTaxes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NDS", DbType="Int NOT NULL")]
		public int NDS
		{
			get
			{
				return this._NDS;
			}
			set
			{
				if ((this._NDS != value))
				{
					this.SendPropertyChanging();
					this._NDS = value;
					this.SendPropertyChanged("NDS");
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
					// Once a Company object is present, a new raw key would disagree with it, so
					// the exception forces callers to assign Company instead.
					if (this._Company.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CompanyID = value;
					this.SendPropertyChanged("CompanyID");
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
		/// DeleteOnNull means that setting Company to null marks this TaxParam for deletion at the
		/// next submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_TaxParam", Storage="_Company", ThisKey="CompanyID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Company Company
		{
			get
			{
				return this._Company.Entity;
			}
			set
			{
				Company previousValue = this._Company.Entity;
				// Also proceeds when nothing has been loaded or assigned, so a first assignment is
				// recorded even if it equals the current null.
				if (((previousValue != value) 
							|| (this._Company.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Detaches from the previous company: the reference is cleared and this
						// row is removed from that company's TaxParams.
						this._Company.Entity = null;
						previousValue.TaxParams.Remove(this);
					}
					this._Company.Entity = value;
					if ((value != null))
					{
						value.TaxParams.Add(this);
						// The key follows the new company. For example, assigning a Company with
						// ID 42 sets CompanyID to 42.
						this._CompanyID = value.ID;
					}
					else
					{
						// A null company leaves the key at 0, and with DeleteOnNull the row is
						// deleted on submit.
						this._CompanyID = default(long);
					}
					this.SendPropertyChanged("Company");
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
		
		/// <summary>
		/// Creates new args per call, carrying the changed property's name.
		/// </summary>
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
