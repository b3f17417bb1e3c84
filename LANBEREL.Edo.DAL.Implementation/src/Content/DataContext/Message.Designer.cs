namespace LANBEREL.Edo.DAL.Implementation.Content.DataContext {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Edo_Message")]
	public class Message : INotifyPropertyChanging, INotifyPropertyChanged {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private System.Nullable<long> _TopMessageID;
		
		private System.Nullable<long> _ZipStoreID;
		
		private System.Nullable<long> _StoreID;
		
		private string _Subject;
		
		private byte _Direction;
		
		private string _FromName;
		
		private string _FromEmail;
		
		private string _ToName;
		
		private string _ToEmail;
		
		private System.DateTime _CreateDate;
		
		private string _BodyText;
		
		private int _Flags;
		
		private string _ContentDispositionFileName;
		
		private string _XMessageID;
		
		private long _ConnectionID;
		
		private string _Identifier;
		
		private System.Nullable<long> _RemoteMessageId;
		
		private EntitySet<Message> _Messages;
		
		private EntityRef<Document> _Documents;
		
		private EntityRef<Message> _Message1;
		
		private EntityRef<Store> _Store;
		
		private EntityRef<Store> _Store1;
		
		private EntityRef<Connection> _Connection;
		
		public Message() {
			this._Messages = new EntitySet<Message>(new Action<Message>(this.attach_Messages), new Action<Message>(this.detach_Messages));
			this._Documents = default(EntityRef<Document>);
			this._Message1 = default(EntityRef<Message>);
			this._Store = default(EntityRef<Store>);
			this._Store1 = default(EntityRef<Store>);
			this._Connection = default(EntityRef<Connection>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID {
			get {
				return this._ID;
			}
			set {
				if ((this._ID != value)) {
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TopMessageID", DbType="BigInt")]
		public System.Nullable<long> TopMessageID {
			get {
				return this._TopMessageID;
			}
			set {
				if ((this._TopMessageID != value)) {
					if (this._Message1.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TopMessageID = value;
					this.SendPropertyChanged("TopMessageID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZipStoreID", DbType="BigInt")]
		public System.Nullable<long> ZipStoreID {
			get {
				return this._ZipStoreID;
			}
			set {
				if ((this._ZipStoreID != value)) {
					if (this._Store.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ZipStoreID = value;
					this.SendPropertyChanged("ZipStoreID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreID", DbType="BigInt")]
		public System.Nullable<long> StoreID {
			get {
				return this._StoreID;
			}
			set {
				if ((this._StoreID != value)) {
					if (this._Store1.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._StoreID = value;
					this.SendPropertyChanged("StoreID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Subject", DbType="NVarChar(256)")]
		public string Subject {
			get {
				return this._Subject;
			}
			set {
				if ((this._Subject != value)) {
					this.SendPropertyChanging();
					this._Subject = value;
					this.SendPropertyChanged("Subject");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Direction", DbType="TinyInt NOT NULL")]
		public byte Direction {
			get {
				return this._Direction;
			}
			set {
				if ((this._Direction != value)) {
					this.SendPropertyChanging();
					this._Direction = value;
					this.SendPropertyChanged("Direction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromName", DbType="NVarChar(80)")]
		public string FromName {
			get {
				return this._FromName;
			}
			set {
				if ((this._FromName != value)) {
					this.SendPropertyChanging();
					this._FromName = value;
					this.SendPropertyChanged("FromName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromEmail", DbType="NVarChar(50)")]
		public string FromEmail {
			get {
				return this._FromEmail;
			}
			set {
				if ((this._FromEmail != value)) {
					this.SendPropertyChanging();
					this._FromEmail = value;
					this.SendPropertyChanged("FromEmail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToName", DbType="NVarChar(80)")]
		public string ToName {
			get {
				return this._ToName;
			}
			set {
				if ((this._ToName != value)) {
					this.SendPropertyChanging();
					this._ToName = value;
					this.SendPropertyChanged("ToName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToEmail", DbType="NVarChar(50)")]
		public string ToEmail {
			get {
				return this._ToEmail;
			}
			set {
				if ((this._ToEmail != value)) {
					this.SendPropertyChanging();
					this._ToEmail = value;
					this.SendPropertyChanged("ToEmail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Date", Storage="_CreateDate", DbType="DateTime NOT NULL")]
		public System.DateTime CreateDate {
			get {
				return this._CreateDate;
			}
			set {
				if ((this._CreateDate != value)) {
					this.SendPropertyChanging();
					this._CreateDate = value;
					this.SendPropertyChanged("CreateDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BodyText", DbType="NVarChar(MAX)")]
		public string BodyText {
			get {
				return this._BodyText;
			}
			set {
				if ((this._BodyText != value)) {
					this.SendPropertyChanging();
					this._BodyText = value;
					this.SendPropertyChanged("BodyText");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Flags", DbType="Int NOT NULL")]
		public int Flags {
			get {
				return this._Flags;
			}
			set {
				if ((this._Flags != value)) {
					this.SendPropertyChanging();
					this._Flags = value;
					this.SendPropertyChanged("Flags");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContentDispositionFileName", DbType="NVarChar(256)")]
		public string ContentDispositionFileName {
			get {
				return this._ContentDispositionFileName;
			}
			set {
				if ((this._ContentDispositionFileName != value)) {
					this.SendPropertyChanging();
					this._ContentDispositionFileName = value;
					this.SendPropertyChanged("ContentDispositionFileName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_XMessageID", DbType="NVarChar(36) NOT NULL")]
		public string XMessageID {
			get {
				return this._XMessageID;
			}
			set {
				if ((this._XMessageID != value)) {
					this.SendPropertyChanging();
					this._XMessageID = value;
					this.SendPropertyChanged("XMessageID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConnectionID", DbType="BigInt")]
		public long ConnectionID {
			get {
				return this._ConnectionID;
			}
			set {
				if ((this._ConnectionID != value)) {
					if (this._Connection.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ConnectionID = value;
					this.SendPropertyChanged("ConnectionID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Identifier", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Identifier {
			get {
				return this._Identifier;
			}
			set {
				if ((this._Identifier != value)) {
					this.SendPropertyChanging();
					this._Identifier = value;
					this.SendPropertyChanged("Identifier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RemoteMessageId", DbType="BigInt")]
		public System.Nullable<long> RemoteMessageId {
			get {
				return this._RemoteMessageId;
			}
			set {
				if ((this._RemoteMessageId != value)) {
					this.SendPropertyChanging();
					this._RemoteMessageId = value;
					this.SendPropertyChanged("RemoteMessageId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Message_Message", Storage="_Messages", ThisKey="ID", OtherKey="TopMessageID")]
		public EntitySet<Message> RelatedMessages {
			get {
				return this._Messages;
			}
			set {
				this._Messages.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Message_Document", Storage="_Documents", ThisKey="ID", OtherKey="RelatedMessageID", IsUnique=true, IsForeignKey=false)]
		public Document Documents {
			get {
				return this._Documents.Entity;
			}
			set {
				Document previousValue = this._Documents.Entity;
				if (((previousValue != value) 
							|| (this._Documents.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._Documents.Entity = null;
						previousValue.Message = null;
					}
					this._Documents.Entity = value;
					if ((value != null)) {
						value.Message = this;
					}
					this.SendPropertyChanged("Documents");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Message_Message", Storage="_Message1", ThisKey="TopMessageID", OtherKey="ID", IsForeignKey=true)]
		public Message TopMessage {
			get {
				return this._Message1.Entity;
			}
			set {
				Message previousValue = this._Message1.Entity;
				if (((previousValue != value) 
							|| (this._Message1.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._Message1.Entity = null;
						previousValue.RelatedMessages.Remove(this);
					}
					this._Message1.Entity = value;
					if ((value != null)) {
						value.RelatedMessages.Add(this);
						this._TopMessageID = value.ID;
					}
					else {
						this._TopMessageID = default(Nullable<long>);
					}
					this.SendPropertyChanged("TopMessage");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Store_Message", Storage="_Store", ThisKey="ZipStoreID", OtherKey="ID", IsForeignKey=true)]
		public Store ZipStore {
			get {
				return this._Store.Entity;
			}
			set {
				if ((this._Store.Entity != value)) {
					this.SendPropertyChanging();
					this._Store.Entity = value;
					if ((value != null)) {
						this._ZipStoreID = value.ID;
					}
					else {
						this._ZipStoreID = default(Nullable<long>);
					}
					this.SendPropertyChanged("ZipStore");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Store_Message1", Storage="_Store1", ThisKey="StoreID", OtherKey="ID", IsForeignKey=true)]
		public Store MimeStore {
			get {
				return this._Store1.Entity;
			}
			set {
				if ((this._Store1.Entity != value)) {
					this.SendPropertyChanging();
					this._Store1.Entity = value;
					if ((value != null)) {
						this._StoreID = value.ID;
					}
					else {
						this._StoreID = default(Nullable<long>);
					}
					this.SendPropertyChanged("MimeStore");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Connection_Message", Storage="_Connection", ThisKey="ConnectionID", OtherKey="ID", IsForeignKey=true)]
		public Connection Connection {
			get {
				return this._Connection.Entity;
			}
			set {
				Connection previousValue = this._Connection.Entity;
				if (((previousValue != value) 
							|| (this._Connection.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._Connection.Entity = null;
						previousValue.Messages.Remove(this);
					}
					this._Connection.Entity = value;
					if ((value != null)) {
						value.Messages.Add(this);
						this._ConnectionID = value.ID;
					}
					else {
						this._ConnectionID = default(long);
					}
					this.SendPropertyChanged("Connection");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_Messages(Message entity) {
			this.SendPropertyChanging();
			entity.TopMessage = this;
		}
		
		private void detach_Messages(Message entity) {
			this.SendPropertyChanging();
			entity.TopMessage = null;
		}

        #region User Extensibility

		/// <summary>
		/// Статус сообщения перед отправкой
		/// </summary>
		public Enums.MessageSendingStatus SendingStatus
		{
			get
			{
				if (GetFlags(LANBEREL.Edo.DAL.Enums.MessageFlags.Sent, true)) return Enums.MessageSendingStatus.Sent;
				if (GetFlags(LANBEREL.Edo.DAL.Enums.MessageFlags.Received, true)) return Enums.MessageSendingStatus.Received;
				if (GetFlags(LANBEREL.Edo.DAL.Enums.MessageFlags.SendReady, true)) return Enums.MessageSendingStatus.SendReady;
				return Enums.MessageSendingStatus.None;
			}
			set
			{
				SetFlags(LANBEREL.Edo.DAL.Enums.MessageFlags.Sent, value == LANBEREL.Edo.DAL.Enums.MessageSendingStatus.Sent);
				SetFlags(LANBEREL.Edo.DAL.Enums.MessageFlags.Received, value == LANBEREL.Edo.DAL.Enums.MessageSendingStatus.Received);
				SetFlags(LANBEREL.Edo.DAL.Enums.MessageFlags.SendReady, value == LANBEREL.Edo.DAL.Enums.MessageSendingStatus.SendReady);
			}
		}
		public void SetFlags(Enums.MessageFlags flags, bool set)
		{
			if (set)
				Flags |= (Int32) flags;
			else
				Flags &= ~(Int32) flags;
		}
		public bool GetFlags(Enums.MessageFlags flags, bool all)
		{
			if (all)
				return ((Flags & (Int32)flags) == (Int32)flags);
			return ((Flags & (Int32)flags) != 0);
		}

        #endregion
	}}

#pragma warning restore 1591
