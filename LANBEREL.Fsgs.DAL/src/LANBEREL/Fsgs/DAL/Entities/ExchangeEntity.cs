/*
 * Keeps one document exchange in memory: its status and dates, a list of transactions, typed
 * attributes and history records. The Status setter and AddHistoryRecord clear IsSynchronized,
 * which marks the exchange as changed; the other setters and adders leave that flag alone. The
 * transaction, attribute and history collections are replaced by copying the assigned sequence.
 * New items are appended through the Add methods, which fill in their defaults. Read-only views
 * filter transactions or format dates and enums for display.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Repository.DAL.Entities;
using TORDALOR.FSGS.DAL.Enums;
using System.Linq;

using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.DateTimeExtensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Fsgs.DAL.Entities
{
    internal class ExchangeEntity : BaseEntity, IDocumentExchange
    {
        #region Members

        protected List<IDocumentExchangeAttribute> _attributes;

        protected List<ITransaction> _transactions;

        protected List<IHistoryRecord> _historyRecords;

        protected DocumentExchangeStatus _status;

        #endregion Members

        #region Construct

        /// <summary>
        /// All collections start empty. IsExternalMigrated can be set only here or by derived
        /// classes.
        /// </summary>
        public ExchangeEntity(bool isExternalMigrated)
        {
            _attributes = new List<IDocumentExchangeAttribute>();
            _transactions = new List<ITransaction>();
            _historyRecords = new List<IHistoryRecord>();

            IsExternalMigrated = isExternalMigrated;
        }

        #endregion Construct

        #region IDocumentExchange Members

        public IConnection Connection { get; set; }
        public string ExchangeID { get; set; }
        public Fsgs.DAL.Enums.ExchangeType Type { get; set; }
        public DocumentExchangeStatus Status 
        {
            get
            {
                return _status;
            }
            set
            {
                // Only a real change clears IsSynchronized. Assigning the current value, including
                // the default on a fresh object, leaves it untouched.
                if (_status != value)
                {
                    IsSynchronized = false;
                    _status = value;
                }
            }
        }
        public DocumentExchangeCategory Category { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? FinishDate { get; set; }
        public bool IsArchive { get; set; }
        public string Comment { get; set; }
        public string Description { get; set; }

        public bool Viewed
        {
            get
            {
                // All returns true for an empty list, so an exchange with no transactions reads as
                // viewed.
                return _transactions.All(t => t.Viewed);
            }
            set
            {
                // Marking true has to touch every transaction for the getter's All to hold.
                if (value)
                {
                    foreach (ITransaction trans in _transactions)
                    {
                        trans.Viewed = value;
                    }
                }
                else
                {
                    // Clearing only the first transaction is enough to make the getter false. With
                    // no transactions nothing changes, and the getter still returns true.
                    if (_transactions.Any())
                    {
                        _transactions.First().Viewed = value;
                    }
                }
            }
        }
        public bool IsSynchronized { get; set; }
        public bool IsExternalMigrated
        {
            get;
            protected set;
        }
        public string Warning
        {
            get;
            set;
        }

        public void TryAddWarning(string warning)
        {
            // Once any Confirm transaction exists, further warnings are dropped.
            if (Transactions.Any(t => t.Type == Fsgs.DAL.Enums.TransactionType.Confirm))
            {
                return;
            }

            AddWarning(warning);
        }

        public void AddWarning(string extraWarning)
        {
            // An empty current warning is simply replaced, even by null or an empty string.
            // Otherwise non-empty text is appended on a new line, so "A" plus "B" gives "A", a
            // newline, then "B".
            if (string.IsNullOrEmpty(Warning))
            {
                Warning = extraWarning;
            }
            else if (!string.IsNullOrEmpty(extraWarning))
            {
                Warning += 
                    System.Environment.NewLine +
                    extraWarning;
            }
        }

        /// <summary>
        /// Список исходящих транзакций, готовых к отправке
        /// </summary>
        public IEnumerable<ITransaction> TransactionsToSend
        {
            get
            {
                // The filter is lazy, so it reflects the transaction list at the time of
                // enumeration, including later additions.
                return Transactions.Where(t => t.Status == TransactionStatus.Ready
                    && t.Direction == TransactionDirection.Out);
            }
        }

        /// <summary>
        /// Список транзакций не имеющих MIME
        /// </summary>
        public IEnumerable<ITransaction> TransactionsWithoutMime
        {
            get
            {
                // Same lazy filter as TransactionsToSend, but for outgoing transactions in the
                // Packed status.
                return Transactions.Where(t => t.Status == TransactionStatus.Packed
                    && t.Direction == TransactionDirection.Out);
            }
        }

        public IEnumerable<ITransaction> Transactions 
        {
            get
            {
                return _transactions;
            }
            set
            {
                // The assigned sequence is copied, so later changes to the caller's collection are
                // not seen; null throws ArgumentNullException.
                _transactions = value.ToList();
            }
        }

        public ITransaction AddTransaction(Fsgs.DAL.Enums.TransactionType type, TransactionDirection direction)
        {
            // New transactions start as Created, are stamped with local time from DateTime.Now and
            // are linked back through this exchange's Identifier. The exchange's IsSynchronized
            // flag is not touched.
            ITransaction transaction = new TransactionEntity
            {
                CreateDate = DateTime.Now,
                Type = type,
                Status = TransactionStatus.Created,
                Direction = direction,
                RelatedExchangeidentifier = this.Identifier
            };

            _transactions.Add(transaction);

            return transaction;
        }

        public IEnumerable<IDocumentExchangeAttribute> Attributes
        {
            get
            {
                return _attributes;
            }
            set
            {
                _attributes = value.ToList();
            }
        }

        public IDocumentExchangeAttribute AddAttribute(AttributeType type, string value)
        {
            // Acts as an upsert: an existing attribute of the same type is overwritten, so this
            // method never adds a second one per type.
            IDocumentExchangeAttribute attribute = _attributes.FirstOrDefault(a => a.Type == type);
            
            if (attribute.IsNull())
            {
                attribute = new ExchangeAttributeEntity { Type = type };
                _attributes.Add(attribute);
            }
            
            attribute.Value = value;
            return attribute;
        }

        public string GetAttributeValue(AttributeType attributeType)
        {
            // Returns null both when the attribute is missing and when its value is null;
            // HasAttribute tells the two apart. If the Attributes setter supplied duplicates, the
            // first match wins.
            IDocumentExchangeAttribute attribute = Attributes
                .FirstOrDefault(a => a.Type == attributeType);
            if (attribute != null)
            {
                return attribute.Value;
            }
            return null;
        }

        public bool HasAttribute(AttributeType attributeType)
        {
            return Attributes.Any(a => a.Type == attributeType);
        }

        public DateTime CreateDateLocal
        {
            get
            {
                return CreateDate.DateTimeToLocal();
            }
        }

        public DateTime? StartDateLocal
        {
            get
            {
                return StartDate.HasValue ? (DateTime?)StartDate.Value.DateTimeToLocal() : null;
            }
        }

        public DateTime? FinishDateLocal
        {
            get
            {
                return FinishDate.HasValue ? (DateTime?)FinishDate.Value.DateTimeToLocal() : null;
            }
        }

        public string StatusUI
        {
            get
            {
                // Display text comes from the FriendlyName extension on the enum values.
                return Status.FriendlyName();
            }
        }

        public string TypeUI
        {
            get
            {
                return Type.FriendlyName();
            }
        }

        public IEnumerable<IHistoryRecord> HistoryRecords
        {
            get
            {
                return _historyRecords;
            }
            set
            {
                _historyRecords = value.ToList();
            }
        }

        public IHistoryRecord AddHistoryRecord(DocumentHistoryAction action, DateTime date, string details)
        {
            // Each record gets a fresh Guid, and adding one clears IsSynchronized.
            IHistoryRecord histories = new HistoryRecordEntity
            {
                Action = action,
                Date = date,
                Details = details,
                Identifier = Guid.NewGuid()
            };
            _historyRecords.Add(histories);
            IsSynchronized = false;
            return histories;
        }

        #endregion
    }
}
