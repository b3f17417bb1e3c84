/*
 * Maps a Talrefen_Connection row to a LINQ to SQL entity with change notifications, just like
 * Company. CompanyID and the Company EntityRef describe the same link. Once a Company is loaded or
 * assigned, CompanyID can change only through the Company setter, and that setter moves the
 * connection between the parent companies' Connections sets. The Documents set uses attach and
 * detach callbacks that set each Document's Connection.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace LANBEREL.Talrefen.DAL.Implementation.DataContext
{
	/// <summary>
	/// LINQ to SQL entity for Talrefen_Connection. It belongs to one Company through CompanyID and owns
	/// a set of Documents.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Talrefen_Connection")]
	internal class Connection : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _identifier;
		
		private long _CompanyID;
		
		private EntitySet<Document> _Documents;
		
		/// <summary>
		/// Starts empty, so HasLoadedOrAssignedValue is false until a Company is loaded or
		/// assigned.
		/// </summary>
		private EntityRef<Company> _Company;
		
		public Connection()
		{
			this._Documents = new EntitySet<Document>(new Action<Document>(this.attach_Documents), new Action<Document>(this.detach_Documents));
			this._Company = default(EntityRef<Company>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="bigint", IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		/// <summary>
		/// CanBeNull=false makes LINQ to SQL reject a null on submit, even though the DbType
		/// carries no NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_identifier", DbType="nvarchar(50)", CanBeNull=false)]
		public string Identifier
		{
			get
			{
				return this._identifier;
			}
			set
			{
				if ((this._identifier != value))
				{
					this.SendPropertyChanging();
					this._identifier = value;
					this.SendPropertyChanged("Identifier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompanyID", DbType="bigint")]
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
					// After the Company reference is loaded or assigned, setting CompanyID
					// directly throws; the link must be changed through Company so both sides stay
					// consistent.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Connection_Document", Storage="_Documents", ThisKey="ID", OtherKey="ConnectionID")]
		public EntitySet<Document> Documents
		{
			get
			{
				return this._Documents;
			}
			set
			{
				this._Documents.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_Connection", Storage="_Company", ThisKey="CompanyID", OtherKey="ID", IsForeignKey=true)]
		public Company Company
		{
			get
			{
				return this._Company.Entity;
			}
			set
			{
				Company previousValue = this._Company.Entity;
				// The second condition lets the first assignment go through even when the value is
				// unchanged, which marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Company.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. The detach callback then sets
						// Company = null, finds previousValue null and the value already assigned,
						// and does nothing, which prevents endless recursion.
						this._Company.Entity = null;
						previousValue.Connections.Remove(this);
					}
					// The new entity is stored before Add for the same reason: the attach callback
					// sets Company = value, finds it unchanged, and returns.
					this._Company.Entity = value;
					if ((value != null))
					{
						value.Connections.Add(this);
						// Copies the parent's key at assignment time; for a company not yet
						// inserted this is 0 until LINQ to SQL resolves the link on submit.
						this._CompanyID = value.ID;
					}
					else
					{
						// With no company, the foreign key falls back to 0.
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

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Pointing the Document at this connection keeps Document.Connection in step with the
		/// Documents set.
		/// </summary>
		private void attach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.Connection = this;
		}
		
		private void detach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.Connection = null;
		}
	}
}
#pragma warning restore 1591
