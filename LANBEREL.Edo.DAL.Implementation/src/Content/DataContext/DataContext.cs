/*
 * Maps two tables to LINQ to SQL entities: Transaction for dbo.Edo_Transaction and HistoryRecord
 * for dbo.Edo_HistoryRecord. Each is linked to a parent DocumentExchange through a required
 * DocumentExchangeID key. Column setters in both follow one pattern: when the value differs, they
 * raise PropertyChanging, store the value, then raise PropertyChanged. The DocumentExchange
 * reference setter keeps the key, the reference and the parent's child set in step, and the raw
 * key setter throws once the reference has been loaded or assigned. Transaction also owns a
 * Documents set whose callbacks set or clear each Document's Transaction reference.
 */
namespace LANBEREL.Edo.DAL.Implementation.Content.DataContext
{
    using System;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// The Storage names in the attributes must match the private fields. LINQ to SQL fills these
    /// fields directly when reading rows, so it skips the setters and their events.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Edo_Transaction")]
    public class Transaction : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared args object with an empty property name serves every PropertyChanging event.
        /// Listeners are told that a change is coming, but not which property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        private long _ID;

        /// <summary>
        /// Key of the parent DocumentExchange. It is a non-nullable long, so a transaction with no
        /// parent holds 0 here.
        /// </summary>
        private long _DocumentExchangeID;

        private System.DateTime _CreateDate;

        private System.Nullable<System.DateTime> _SendDate;

        private System.Nullable<System.DateTime> _ReceiveDate;

        private string _FromEmail;

        private string _ToEmail;

        private string _Subject;

        private string _Warning;

        /// <summary>
        /// Direction, Status, Type and SerialNumber are TinyInt columns mapped to byte, so each
        /// holds 0 to 255.
        /// </summary>
        private byte _Direction;

        private byte _Status;

        private byte _Type;

        private byte _SerialNumber;

        private bool _IsSynchronized;

        private string _Identifier;

        /// <summary>
        /// Child documents whose TransactionID equals this ID. The set is built in the constructor
        /// and the field is never replaced.
        /// </summary>
        private EntitySet<Document> _Documents;

        private EntityRef<DocumentExchange> _DocumentExchange;

        /// <summary>
        /// Wires the Documents callbacks, so adding a Document to the set sets its Transaction
        /// reference and removing it clears that reference.
        /// </summary>
        public Transaction()
        {
            this._Documents = new EntitySet<Document>(new Action<Document>(this.attach_Documents), new Action<Document>(this.detach_Documents));
            this._DocumentExchange = default(EntityRef<DocumentExchange>);
        }

        /// <summary>
        /// Identity column filled by the database. AutoSync.OnInsert copies the new value into _ID
        /// after insert; before that it is 0.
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
                // Equal values are ignored, so no events are raised.
                if ((this._ID != value))
                {
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Raw parent key. It may be set only while the DocumentExchange reference has not been
        /// loaded or assigned, so that the key and the reference cannot disagree.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentExchangeID", DbType="BigInt NOT NULL")]
        public long DocumentExchangeID
        {
            get
            {
                return this._DocumentExchangeID;
            }
            set
            {
                if ((this._DocumentExchangeID != value))
                {
                    // For example, once DocumentExchange has been assigned, setting
                    // DocumentExchangeID to another number throws
                    // ForeignKeyReferenceAlreadyHasValueException. To move the transaction, assign
                    // a different DocumentExchange instead.
                    if (this._DocumentExchange.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._DocumentExchangeID = value;
                    this.SendPropertyChanged("DocumentExchangeID");
                }
            }
        }

        /// <summary>
        /// CreateDate is a non-nullable DateTime, so an unset value is DateTime.MinValue. SendDate
        /// and ReceiveDate are nullable and stay null until set.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDate", DbType="DateTime")]
        public System.DateTime CreateDate
        {
            get
            {
                return this._CreateDate;
            }
            set
            {
                if ((this._CreateDate != value))
                {
                    this.SendPropertyChanging();
                    this._CreateDate = value;
                    this.SendPropertyChanged("CreateDate");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SendDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> SendDate
        {
            get
            {
                return this._SendDate;
            }
            set
            {
                if ((this._SendDate != value))
                {
                    this.SendPropertyChanging();
                    this._SendDate = value;
                    this.SendPropertyChanged("SendDate");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReceiveDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> ReceiveDate
        {
            get
            {
                return this._ReceiveDate;
            }
            set
            {
                if ((this._ReceiveDate != value))
                {
                    this.SendPropertyChanging();
                    this._ReceiveDate = value;
                    this.SendPropertyChanged("ReceiveDate");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromEmail", DbType="NVarChar(50)")]
        public string FromEmail
        {
            get
            {
                return this._FromEmail;
            }
            set
            {
                if ((this._FromEmail != value))
                {
                    this.SendPropertyChanging();
                    this._FromEmail = value;
                    this.SendPropertyChanged("FromEmail");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToEmail", DbType="NVarChar(50)")]
        public string ToEmail
        {
            get
            {
                return this._ToEmail;
            }
            set
            {
                if ((this._ToEmail != value))
                {
                    this.SendPropertyChanging();
                    this._ToEmail = value;
                    this.SendPropertyChanged("ToEmail");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Subject", DbType="NVarChar(256)")]
        public string Subject
        {
            get
            {
                return this._Subject;
            }
            set
            {
                if ((this._Subject != value))
                {
                    this.SendPropertyChanging();
                    this._Subject = value;
                    this.SendPropertyChanged("Subject");
                }
            }
        }

        /// <summary>
        /// NVarChar(MAX) puts no length limit on Warning, unlike the other text columns in this
        /// class.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Warning", DbType="NVarChar(MAX)")]
        public string Warning
        {
            get
            {
                return this._Warning;
            }
            set
            {
                if ((this._Warning != value))
                {
                    this.SendPropertyChanging();
                    this._Warning = value;
                    this.SendPropertyChanged("Warning");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Direction", DbType="TinyInt NOT NULL")]
        public byte Direction
        {
            get
            {
                return this._Direction;
            }
            set
            {
                if ((this._Direction != value))
                {
                    this.SendPropertyChanging();
                    this._Direction = value;
                    this.SendPropertyChanged("Direction");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="TinyInt NOT NULL")]
        public byte Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                if ((this._Status != value))
                {
                    this.SendPropertyChanging();
                    this._Status = value;
                    this.SendPropertyChanged("Status");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL")]
        public byte Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                if ((this._Type != value))
                {
                    this.SendPropertyChanging();
                    this._Type = value;
                    this.SendPropertyChanged("Type");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SerialNumber", DbType="TinyInt NOT NULL")]
        public byte SerialNumber
        {
            get
            {
                return this._SerialNumber;
            }
            set
            {
                if ((this._SerialNumber != value))
                {
                    this.SendPropertyChanging();
                    this._SerialNumber = value;
                    this.SendPropertyChanged("SerialNumber");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsSynchronized", DbType="bit not null")]
        public bool IsSynchronized
        {
            get
            {
                return this._IsSynchronized;
            }
            set
            {
                if ((this._IsSynchronized != value))
                {
                    this.SendPropertyChanging();
                    this._IsSynchronized = value;
                    this.SendPropertyChanged("IsSynchronized");
                }
            }
        }

        /// <summary>
        /// CanBeNull=false tells LINQ to SQL that the column is NOT NULL. The setter itself accepts
        /// null.
        /// </summary>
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
        /// Association from this transaction's ID to Document.TransactionID. Assign in the setter
        /// copies the given items into the existing set and runs the attach and detach callbacks.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Transaction_Document", Storage="_Documents", ThisKey="ID", OtherKey="TransactionID")]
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

        /// <summary>
        /// IsForeignKey marks this side as holding the key. DocumentExchangeID stores the parent's
        /// ID, and the parent lists this transaction in its Transactions set.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentExchange_Transaction", Storage="_DocumentExchange", ThisKey="DocumentExchangeID", OtherKey="ID", IsForeignKey=true)]
        public DocumentExchange DocumentExchange
        {
            get
            {
                return this._DocumentExchange.Entity;
            }
            set
            {
                DocumentExchange previousValue = this._DocumentExchange.Entity;
                // The second test lets the very first assignment run even if the value equals the
                // current one. Assigning null to a new transaction therefore still marks the
                // reference as assigned.
                if (((previousValue != value) 
                            || (this._DocumentExchange.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before the transaction is removed from the old
                        // parent's Transactions set, so it no longer points at that parent during
                        // the removal.
                        this._DocumentExchange.Entity = null;
                        previousValue.Transactions.Remove(this);
                    }
                    this._DocumentExchange.Entity = value;
                    if ((value != null))
                    {
                        // The reference already points at value when the transaction joins
                        // value.Transactions. If that set calls back into this setter, the test
                        // above finds the same value assigned and does nothing.
                        value.Transactions.Add(this);
                        // The key field is written directly, because the DocumentExchangeID setter
                        // would throw now that the reference holds a value.
                        this._DocumentExchangeID = value.ID;
                    }
                    else
                    {
                        // With no parent, the non-nullable key falls back to 0 rather than null.
                        this._DocumentExchangeID = default(long);
                    }
                    // Only "DocumentExchange" is announced; no event names DocumentExchangeID,
                    // although it changed too.
                    this.SendPropertyChanged("DocumentExchange");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Both notifiers do nothing when no handler is attached. They are virtual so a subclass
        /// can observe every change.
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

        /// <summary>
        /// The Documents set calls this when a Document is added. It raises PropertyChanging on
        /// this transaction and points the document's Transaction reference here.
        /// </summary>
        private void attach_Documents(Document entity)
        {
            this.SendPropertyChanging();
            entity.Transaction = this;
        }

        /// <summary>
        /// The Documents set calls this when a Document is removed. It clears that document's
        /// Transaction reference.
        /// </summary>
        private void detach_Documents(Document entity)
        {
            this.SendPropertyChanging();
            entity.Transaction = null;
        }
    }

    /// <summary>
    /// Maps dbo.Edo_HistoryRecord. Like Transaction, each record belongs to one DocumentExchange,
    /// but it has no child collection of its own.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Edo_HistoryRecord")]
    public class HistoryRecord : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private long _ID;
        
        private long _DocumentExchangeID;
        
        private System.DateTime _CreationDate;
        
        private byte _Action;
        
        private string _Details;
        
        /// <summary>
        /// Reference to the parent DocumentExchange. Once it is loaded or assigned, the
        /// DocumentExchangeID setter refuses changes.
        /// </summary>
        private EntityRef<DocumentExchange> _DocumentExchange;

        /// <summary>
        /// Only the parent reference needs setting up. A default EntityRef starts with no entity
        /// and with HasLoadedOrAssignedValue false.
        /// </summary>
        public HistoryRecord()
        {
            this._DocumentExchange = default(EntityRef<DocumentExchange>);
        }

        /// <summary>
        /// Identity value assigned by the database and copied back into _ID after insert; it is 0
        /// until then.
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentExchangeID", DbType="BigInt NOT NULL")]
        public long DocumentExchangeID
        {
            get
            {
                return this._DocumentExchangeID;
            }
            set
            {
                if ((this._DocumentExchangeID != value))
                {
                    // Throws ForeignKeyReferenceAlreadyHasValueException once the DocumentExchange
                    // reference holds a value. After that the key changes only through the
                    // DocumentExchange property.
                    if (this._DocumentExchange.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._DocumentExchangeID = value;
                    this.SendPropertyChanged("DocumentExchangeID");
                }
            }
        }

        /// <summary>
        /// Declared NOT NULL. An unset CreationDate holds DateTime.MinValue, the default of the
        /// struct.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationDate", DbType="DateTime NOT NULL")]
        public System.DateTime CreationDate
        {
            get
            {
                return this._CreationDate;
            }
            set
            {
                if ((this._CreationDate != value))
                {
                    this.SendPropertyChanging();
                    this._CreationDate = value;
                    this.SendPropertyChanged("CreationDate");
                }
            }
        }

        /// <summary>
        /// TinyInt column held as a byte, so its range is 0 to 255.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Action", DbType="TinyInt NOT NULL")]
        public byte Action
        {
            get
            {
                return this._Action;
            }
            set
            {
                if ((this._Action != value))
                {
                    this.SendPropertyChanging();
                    this._Action = value;
                    this.SendPropertyChanged("Action");
                }
            }
        }

        /// <summary>
        /// NOT NULL column of up to 256 characters. The setter checks neither nullness nor length.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Details", DbType="NVarChar(256)  NOT NULL", CanBeNull=false)]
        public string Details
        {
            get
            {
                return this._Details;
            }
            set
            {
                if ((this._Details != value))
                {
                    this.SendPropertyChanging();
                    this._Details = value;
                    this.SendPropertyChanged("Details");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentExchange_HistoryRecord", Storage="_DocumentExchange", ThisKey="DocumentExchangeID", OtherKey="ID", IsForeignKey=true)]
        public DocumentExchange DocumentExchange
        {
            get
            {
                return this._DocumentExchange.Entity;
            }
            set
            {
                DocumentExchange previousValue = this._DocumentExchange.Entity;
                // As in Transaction, the first assignment always runs, even of null on a new
                // record, so the reference becomes marked as assigned.
                if (((previousValue != value) 
                            || (this._DocumentExchange.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._DocumentExchange.Entity = null;
                        // The record leaves the old parent's HistoryRecords set only after the
                        // reference was cleared. It joins the new parent's set only after the
                        // reference points there.
                        previousValue.HistoryRecords.Remove(this);
                    }
                    this._DocumentExchange.Entity = value;
                    if ((value != null))
                    {
                        value.HistoryRecords.Add(this);
                        // The key is written to the field directly, because its own setter would
                        // throw now that the reference is assigned.
                        this._DocumentExchangeID = value.ID;
                    }
                    else
                    {
                        // Assigning null leaves DocumentExchangeID at 0, the default of long.
                        this._DocumentExchangeID = default(long);
                    }
                    this.SendPropertyChanged("DocumentExchange");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// These notifiers work like Transaction's: they do nothing without handlers and are
        /// virtual so a subclass can observe every change.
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
