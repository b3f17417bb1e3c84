/*
 * Maps a row of the Tax_Store table that holds one binary payload and is referenced by tax routes
 * and report templates. Both child collections are EntitySets built with attach and detach
 * callbacks. Adding a route or template to a store therefore sets that child's Store reference,
 * and removing it clears the reference; on TaxRoute, that in turn sets or clears
 * ProcurationStoreID.
 */
#pragma warning disable 1591

namespace LANBEREL.Tax.DAL.Implementation.Content.DataContext
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Tax_Store")]
	internal class Store : INotifyPropertyChanging, INotifyPropertyChanged {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		/// <summary>
		/// The Link wrapper lets LINQ to SQL defer loading the VarBinary(MAX) column until
		/// BinaryData is first read.
		/// </summary>
		private Link<Binary> _BinaryData;
		
		private EntitySet<TaxRoute> _TaxRoutes;
		
		private EntitySet<ReportTemplate> _ReportTemplates;
		
		public Store()
		{
			// The callbacks passed here run whenever an item is added to or removed from the set,
			// including through Assign.
			this._TaxRoutes = new EntitySet<TaxRoute>(new Action<TaxRoute>(this.attach_TaxRoutes), new Action<TaxRoute>(this.detach_TaxRoutes));
			this._ReportTemplates = new EntitySet<ReportTemplate>(new Action<ReportTemplate>(this.attach_ReportTemplates), new Action<ReportTemplate>(this.detach_ReportTemplates));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BinaryData", DbType="VarBinary(MAX)", UpdateCheck=UpdateCheck.Never)]
		public Binary BinaryData
		{
			get
			{
				return this._BinaryData.Value;
			}
			set
			{
				if ((this._BinaryData.Value != value))
				{
					this.SendPropertyChanging();
					this._BinaryData.Value = value;
					this.SendPropertyChanged("BinaryData");
				}
			}
		}
		
		/// <summary>
		/// A store's routes are the TaxRoute rows whose ProcurationStoreID equals this ID; TaxRoute
		/// has no StoreID column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Store_TaxRoute", Storage="_TaxRoutes", ThisKey="ID", OtherKey="ProcurationStoreID")]
		public EntitySet<TaxRoute> TaxRoutes
		{
			get
			{
				return this._TaxRoutes;
			}
			set
			{
				// Assign replaces the contents of the existing set with the given items rather
				// than swapping in another set object, so the callbacks stay attached.
				this._TaxRoutes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Store_ReportTemplate", Storage="_ReportTemplates", ThisKey="ID", OtherKey="StoreID")]
		public EntitySet<ReportTemplate> ReportTemplates
		{
			get
			{
				return this._ReportTemplates;
			}
			set
			{
				this._ReportTemplates.Assign(value);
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

		private void attach_TaxRoutes(TaxRoute entity)
		{
			this.SendPropertyChanging();
			// The route's Store setter then copies this store's ID into ProcurationStoreID and
			// removes the route from any store it was in before.
			entity.Store = this;
		}
		
		private void detach_TaxRoutes(TaxRoute entity)
		{
			this.SendPropertyChanging();
			// Clearing the route's Store also resets its ProcurationStoreID to null.
			entity.Store = null;
		}
		
		private void attach_ReportTemplates(ReportTemplate entity)
		{
			this.SendPropertyChanging();
			entity.Store = this;
		}
		
		private void detach_ReportTemplates(ReportTemplate entity)
		{
			this.SendPropertyChanging();
			entity.Store = null;
		}
	}
}
#pragma warning restore 1591
