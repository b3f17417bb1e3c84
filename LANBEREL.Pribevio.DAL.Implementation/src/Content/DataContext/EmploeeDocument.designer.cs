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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Pribevio_EmploeeDocument")]
	internal class EmploeeDocument : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _id;
		
		private long _DocumentId;
		
		private string _WorkerIdentifier;
		
		private EntityRef<Document> _Document;

		public EmploeeDocument()
		{
			this._Document = default(EntityRef<Document>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("ID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="DocumentId", Storage="_DocumentId", DbType="BigInt NOT NULL")]
		public long DocumentID
		{
			get
			{
				return this._DocumentId;
			}
			set
			{
				if ((this._DocumentId != value))
				{
					this.SendPropertyChanging();
					this._DocumentId = value;
					this.SendPropertyChanged("DocumentID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkerIdentifier", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string WorkerIdentifier
		{
			get
			{
				return this._WorkerIdentifier;
			}
			set
			{
				if ((this._WorkerIdentifier != value))
				{
					this.SendPropertyChanging();
					this._WorkerIdentifier = value;
					this.SendPropertyChanged("WorkerIdentifier");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Document_EmploeeDocument", Storage="_Document", ThisKey="DocumentID", OtherKey="ID", IsForeignKey=true)]
		public Document Document
		{
			get
			{
				return this._Document.Entity;
			}
			set
			{
				Document previousValue = this._Document.Entity;
				if (((previousValue != value) 
							|| (this._Document.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Document.Entity = null;
						previousValue.EmploeeDocuments.Remove(this);
					}
					this._Document.Entity = value;
					if ((value != null))
					{
						value.EmploeeDocuments.Add(this);
						this._DocumentId = value.ID;
					}
					else
					{
						this._DocumentId = default(long);
					}
					this.SendPropertyChanged("Document");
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
