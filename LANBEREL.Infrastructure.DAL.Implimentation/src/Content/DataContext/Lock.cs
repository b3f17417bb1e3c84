/*
 * LINQ to SQL entity for dbo.Lock rows. Each row ties a module byte and a numeric connection id to
 * an expiry time and a user name. It differs from MailExchangeLock in that ConnectionID is a long
 * and a required UserName is kept. Every scalar setter skips values equal to the stored one. For a
 * new value it raises PropertyChanging, stores it, then raises PropertyChanged, so the DataContext
 * tracks the row as modified.
 */
namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext
{
    using System;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using LANBEREL.Repository.Enums;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Lock")]
	public class Lock : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared so changing notifications allocate nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private long _ID;
		private byte _ModuleGuid;
		private long _ConnectionID;
		private System.DateTime _ExpireDate;
		private string _UserName;

		public Lock()
		{
		}
		/// <summary>
		/// SQL Server identity key, copied back into _ID after insert.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModuleGuid", DbType="TinyInt NOT NULL")]
		public byte ModuleGuid
		{
			get
			{
				return this._ModuleGuid;
			}
			set
			{
				if ((this._ModuleGuid != value))
				{
					this.SendPropertyChanging();
					this._ModuleGuid = value;
					this.SendPropertyChanged("ModuleGuid");
				}
			}
		}
		
		/// <summary>
		/// BigInt column, unlike the NVarChar(50) ConnectionID of MailExchangeLock.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConnectionID", DbType="BigInt NOT NULL")]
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
					this.SendPropertyChanging();
					this._ConnectionID = value;
					this.SendPropertyChanged("ConnectionID");
				}
			}
		}
		
		/// <summary>
		/// Required column, so an unassigned value is sent as DateTime's default.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExpireDate", DbType="DateTime NOT NULL")]
		public System.DateTime ExpireDate
		{
			get
			{
				return this._ExpireDate;
			}
			set
			{
				if ((this._ExpireDate != value))
				{
					this.SendPropertyChanging();
					this._ExpireDate = value;
					this.SendPropertyChanged("ExpireDate");
				}
			}
		}
		
		/// <summary>
		/// Required and limited to 256 characters. CanBeNull=false marks null as invalid.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserName", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string UserName
		{
			get
			{
				return this._UserName;
			}
			set
			{
				if ((this._UserName != value))
				{
					this.SendPropertyChanging();
					this._UserName = value;
					this.SendPropertyChanged("UserName");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before a field changes, and only when a handler is attached.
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
