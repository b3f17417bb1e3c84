/*
 * LINQ to SQL entity for a row of dbo.CompanyUserDisabledDepartments, which ties a CompanyUser,
 * through CompanyUserID, to a ModuleType byte. Each setter acts only when the value really
 * changes, raising PropertyChanging before the write and PropertyChanged after it, so a
 * change-tracking DataContext sees the edit. The CompanyUser setter keeps both sides of the link
 * in step with the user's CompanyUserDisabledDepartments collection and with the foreign key.
 */
#pragma warning disable 1591

namespace LANBEREL.Tax.DAL.Implementation.Content.DataContext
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
		
		/// <summary>
		/// One shared instance with an empty property name, so changing notifications allocate
		/// nothing and name no property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private long _CompanyUserID;
		
		private byte _ModuleType;
		
		private EntityRef<CompanyUser> _CompanyUser;

		public CompanyUserDisabledDepartment()
		{
			this._CompanyUser = default(EntityRef<CompanyUser>);
		}

		/// <summary>
		/// The database fills this identity value on insert, and AutoSync.OnInsert copies it back
		/// into the object after submit.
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
					// Once the user reference is loaded or assigned, the key may only change
					// through the CompanyUser setter, because a raw key edit would disagree with
					// the held entity.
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

		/// <summary>
		/// DeleteOnNull means that setting CompanyUser to null marks this row for deletion on
		/// submit, rather than leaving an orphaned row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CompanyUser_CompanyUserDisabledDepartment", Storage="_CompanyUser", ThisKey="CompanyUserID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public CompanyUser CompanyUser
		{
			get
			{
				return this._CompanyUser.Entity;
			}
			set
			{
				CompanyUser previousValue = this._CompanyUser.Entity;
				// The second test lets a first assignment go through even when it equals the
				// current, still-unloaded value, such as null.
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
						// Clearing the user resets the key to 0.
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
