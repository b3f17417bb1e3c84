/*
 * LINQ to SQL entity for rows of the dbo.Address table, holding a postal address split into
 * separate text columns. Every scalar setter compares the new value with the stored one and, if it
 * differs, raises PropertyChanging before writing and PropertyChanged after, which lets the owning
 * DataContext record the original state and mark the row for update. Two EntitySet collections
 * hold the companies that point at this address through two different Company columns, Address and
 * RealAddress. Their attach and detach callbacks set or clear the matching reference on each
 * Company as it is added to or removed from a set.
 */
#pragma warning disable 1591

namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext
{
    using System;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Address")]
	public class Address : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One cached instance with an empty property name is reused for every changing
		/// notification, so setters allocate nothing for that event.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _Postcode;
		
		private string _RegionCode;
		
		private string _Region;
		
		private string _City;
		
		private string _Locality;
		
		private string _Street;
		
		private string _House;
		
		private string _Housing;
		
		private string _Office;
		
		/// <summary>
		/// Companies whose Address column holds this row's ID.
		/// </summary>
		private EntitySet<Company> _Companies;
		
		/// <summary>
		/// Companies whose RealAddress column holds this row's ID.
		/// </summary>
		private EntitySet<Company> _Companies1;

		public Address()
		{
			// The add and remove callbacks run whenever a Company enters or leaves the set, so the
			// Company's own reference to this address is updated along with the collection.
			this._Companies = new EntitySet<Company>(new Action<Company>(this.attach_Companies), new Action<Company>(this.detach_Companies));
			this._Companies1 = new EntitySet<Company>(new Action<Company>(this.attach_Companies1), new Action<Company>(this.detach_Companies1));
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert means the SQL Server identity value is read back
		/// into _ID after the row is inserted by SubmitChanges.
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
				// Assigning the value already stored raises no events, so the entity is not marked
				// as changed.
				if ((this._ID != value))
				{
					// Changing must fire before the field is written so the tracker can capture
					// the old values.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// The column holds at most 6 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Postcode", DbType="NVarChar(6)")]
		public string Postcode
		{
			get
			{
				return this._Postcode;
			}
			set
			{
				if ((this._Postcode != value))
				{
					this.SendPropertyChanging();
					this._Postcode = value;
					this.SendPropertyChanged("Postcode");
				}
			}
		}
		
		/// <summary>
		/// The column holds at most 2 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RegionCode", DbType="NVarChar(2)")]
		public string RegionCode
		{
			get
			{
				return this._RegionCode;
			}
			set
			{
				if ((this._RegionCode != value))
				{
					this.SendPropertyChanging();
					this._RegionCode = value;
					this.SendPropertyChanged("RegionCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Region", DbType="NVarChar(50)")]
		public string Region
		{
			get
			{
				return this._Region;
			}
			set
			{
				if ((this._Region != value))
				{
					this.SendPropertyChanging();
					this._Region = value;
					this.SendPropertyChanged("Region");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_City", DbType="NVarChar(50)")]
		public string City
		{
			get
			{
				return this._City;
			}
			set
			{
				if ((this._City != value))
				{
					this.SendPropertyChanging();
					this._City = value;
					this.SendPropertyChanged("City");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Locality", DbType="NVarChar(50)")]
		public string Locality
		{
			get
			{
				return this._Locality;
			}
			set
			{
				if ((this._Locality != value))
				{
					this.SendPropertyChanging();
					this._Locality = value;
					this.SendPropertyChanged("Locality");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Street", DbType="NVarChar(50)")]
		public string Street
		{
			get
			{
				return this._Street;
			}
			set
			{
				if ((this._Street != value))
				{
					this.SendPropertyChanging();
					this._Street = value;
					this.SendPropertyChanged("Street");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_House", DbType="NVarChar(50)")]
		public string House
		{
			get
			{
				return this._House;
			}
			set
			{
				if ((this._House != value))
				{
					this.SendPropertyChanging();
					this._House = value;
					this.SendPropertyChanged("House");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Housing", DbType="NVarChar(50)")]
		public string Housing
		{
			get
			{
				return this._Housing;
			}
			set
			{
				if ((this._Housing != value))
				{
					this.SendPropertyChanging();
					this._Housing = value;
					this.SendPropertyChanged("Housing");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Office", DbType="NVarChar(50)")]
		public string Office
		{
			get
			{
				return this._Office;
			}
			set
			{
				if ((this._Office != value))
				{
					this.SendPropertyChanging();
					this._Office = value;
					this.SendPropertyChanged("Office");
				}
			}
		}

		/// <summary>
		/// Links to Company rows whose Address column equals this ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_Company", Storage="_Companies", ThisKey="ID", OtherKey="Address")]
		public EntitySet<Company> Companies
		{
			get
			{
				return this._Companies;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the set object, so
				// the attach and detach callbacks stay wired.
				this._Companies.Assign(value);
			}
		}

		/// <summary>
		/// Links to Company rows whose RealAddress column equals this ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_Company1", Storage="_Companies1", ThisKey="ID", OtherKey="RealAddress")]
		public EntitySet<Company> Companies1
		{
			get
			{
				return this._Companies1;
			}
			set
			{
				this._Companies1.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Nothing is raised when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object is created on each call because it carries the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Raises changing on this address first, then points the added Company's Address1
		/// reference here.
		/// </summary>
		private void attach_Companies(Company entity)
		{
			this.SendPropertyChanging();
			entity.Address1 = this;
		}
		
		/// <summary>
		/// Clears Address1 on a Company taken out of Companies.
		/// </summary>
		private void detach_Companies(Company entity)
		{
			this.SendPropertyChanging();
			entity.Address1 = null;
		}
		
		/// <summary>
		/// Same as attach_Companies, but for the RealAddress link through Address2.
		/// </summary>
		private void attach_Companies1(Company entity)
		{
			this.SendPropertyChanging();
			entity.Address2 = this;
		}
		
		/// <summary>
		/// Clears Address2 on a Company taken out of Companies1.
		/// </summary>
		private void detach_Companies1(Company entity)
		{
			this.SendPropertyChanging();
			entity.Address2 = null;
		}
	}
}

#pragma warning restore 1591
