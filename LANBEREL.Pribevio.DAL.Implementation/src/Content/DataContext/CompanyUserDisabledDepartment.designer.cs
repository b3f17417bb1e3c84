#pragma warning disable 1591

namespace LANBEREL.Pribevio.DAL.Implementation.Content.DataContext
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CompanyUserDisabledDepartments")]
	internal class CompanyUserDisabledDepartment : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private long _CompanyUserID;
		
		private byte _ModuleType;
		
		private EntityRef<CompanyUser> _CompanyUser;

		public CompanyUserDisabledDepartment()
		{
			this._CompanyUser = default(EntityRef<CompanyUser>);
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompanyUserID", DbType="BigInt NOT NULL")]
		public long CompanyUserID
		{
			get
			{
				return this._CompanyUserID;
			}
			set
			{
				if ((this._CompanyUserID != value))
				{
					if (this._CompanyUser.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CompanyUserID = value;
					this.SendPropertyChanged("CompanyUserID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModuleType", DbType="TinyInt NOT NULL")]
		public byte ModuleType
		{
			get
			{
				return this._ModuleType;
			}
			set
			{
				if ((this._ModuleType != value))
				{
					this.SendPropertyChanging();
					this._ModuleType = value;
					this.SendPropertyChanged("ModuleType");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CompanyUser_CompanyUserDisabledDepartment", Storage="_CompanyUser", ThisKey="CompanyUserID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public CompanyUser CompanyUser
		{
			get
			{
				return this._CompanyUser.Entity;
			}
			set
			{
				CompanyUser previousValue = this._CompanyUser.Entity;
				if (((previousValue != value) 
							|| (this._CompanyUser.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CompanyUser.Entity = null;
						previousValue.CompanyUserDisabledDepartments.Remove(this);
					}
					this._CompanyUser.Entity = value;
					if ((value != null))
					{
						value.CompanyUserDisabledDepartments.Add(this);
						this._CompanyUserID = value.ID;
					}
					else
					{
						this._CompanyUserID = default(long);
					}
					this.SendPropertyChanged("CompanyUser");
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
