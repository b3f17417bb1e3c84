/*
 * Holds one document exchange package in memory: its ordered transactions, history records,
 * category bit flags, dates and note text. Transactions are appended by AddTransaction or replaced
 * through the Transactions setter. The first transaction supplies MainDocument, and any Protocol
 * transaction makes TrySetContent and TryAddWarning do nothing. IsSynchronized is cleared when
 * Status changes to a different value and when a history record is added. Category flags can be
 * set one at a time through the boolean flag properties or from a letter kind, and read back as a
 * single letter kind by priority.
 */
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions.DateTimeExtensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Pfr.DAL.Entities
{
    internal class DocumentExchangeEntity : BaseEntity, IDocumentExchange, IForDepartmentExchange
    {
        protected ExchangeType _type;
        protected List<ITransaction> _transactions;
        protected DocumentExchangeStatus _status;
        private List<IPfrHistoryRecord> _historyRecords;
        /// <summary>
        /// Starts empty rather than null, so ForDepartmentCode returns an empty string until
        /// SetDepartmentCode is called.
        /// </summary>
        private string _forDepartmentCode = string.Empty;
        protected int? _year;
        /// <summary>
        /// Both lists are created here so AddTransaction and AddPfrHistoryRecord can append right
        /// away; IsExternalMigrated can be set only here or by derived classes, since its setter is
        /// protected.
        /// </summary>
        public DocumentExchangeEntity(bool isExternalMigrated)
        {
            _transactions = new List<ITransaction>();
            _historyRecords = new List<IPfrHistoryRecord>();
            IsExternalMigrated = isExternalMigrated;
        }
        ~DocumentExchangeEntity()
        {
        }
        public Direction Direction { get; set; }
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// Recomputed on every read from CreateDate through DateTimeToLocal, so it follows later
        /// changes to CreateDate.
        /// </summary>
        public DateTime CreateDateLocal
        {
            get { return CreateDate.DateTimeToLocal(); }
        }
        public DateTime? StartDate { get; set; }
        public DateTime? StartDateLocal
        {
            get
            {
                // A missing StartDate stays null instead of being converted.
                if (!StartDate.HasValue) return null;
                return StartDate.Value.DateTimeToLocal();
            }
        }
        public DateTime? FinishDate { get; set; }
        public DateTime? FinishDateLocal
        {
            get
            {
                if (!FinishDate.HasValue) return null;
                return FinishDate.Value.DateTimeToLocal();
            }
        }
        public bool HasProtocol
        {
            get
            {
                // True as soon as any transaction, in any position, has type Protocol; an empty
                // list gives false.
                return Transactions.Any(m => m.Type == TransactionType.Protocol);
            }
        }
        public IDocument MainDocument
        {
            get
            {
                // Takes the main document from the earliest transaction in list order; with no
                // transactions First throws InvalidOperationException.
                return Transactions.First().MainDocument;
            }
        }
        public string ExchangeID { get; set; }
        public PackageVersion PackageVersion { get; set; }
        public bool IsArchive { get; set; }
        /// <summary>
        /// Each flag property sets or clears one bit of Categories with | or &amp; ~ and leaves the
        /// other bits alone: with EVDLayout and PensionAssignment set, setting this to false leaves
        /// PensionAssignment set. These setters do not touch IsSynchronized.
        /// </summary>
        public bool IsEVDLayout
        {
            get { return Categories.HasFlag(DocumentExchangeCategories.EVDLayout); }
            set
            {
                if (value)
                {
                    Categories |= DocumentExchangeCategories.EVDLayout;
                }
                else
                {
                    Categories &= ~DocumentExchangeCategories.EVDLayout;
                }
            }
        }
        public bool IsPensionAssignment
        {
            get { return Categories.HasFlag(DocumentExchangeCategories.PensionAssignment); }
            set
            {
                if (value)
                {
                    Categories |= DocumentExchangeCategories.PensionAssignment;
                }
                else
                {
                    Categories &= ~DocumentExchangeCategories.PensionAssignment;
                }
            }
        }
        public bool IsConcessionalProfessions
        {
            get { return Categories.HasFlag(DocumentExchangeCategories.ConcessionalProfessions); }
            set
            {
                if (value)
                {
                    Categories |= DocumentExchangeCategories.ConcessionalProfessions;
                }
                else
                {
                    Categories &= ~DocumentExchangeCategories.ConcessionalProfessions;
                }
            }
        }
        public bool IsWorkerStateRequest
        {
            get { return Categories.HasFlag(DocumentExchangeCategories.WorkerStateRequest); }
            set
            {
                if (value)
                {
                    Categories |= DocumentExchangeCategories.WorkerStateRequest;
                }
                else
                {
                    Categories &= ~DocumentExchangeCategories.WorkerStateRequest;
                }
            }
        }
        public bool IsInformationCollectionForm
        {
            get { return Categories.HasFlag(DocumentExchangeCategories.InformationCollectionForm); }
            set
            {
                if (value)
                {
                    Categories |= DocumentExchangeCategories.InformationCollectionForm;
                }
                else
                {
                    Categories &= ~DocumentExchangeCategories.InformationCollectionForm;
                }
            }
        }
        public DocumentExchangeCategories Categories { get; set; }
        public PFRVersionFeature FeatureEnum { get; set; }
        public string ResponseTo { get; set; }
        public Guid RelatedConnectionIdentifier { get; set; }
        public ExchangeType Type
        {
            get { return _type; }
            set
            {
                _type = value;
            }
        }
        public DocumentExchangeStatus Status
        {
            get { return _status; }
            set {
                // Only a real change clears IsSynchronized; assigning the current status again
                // leaves the flag as it was.
                if (_status != value) {
                    IsSynchronized = false;
                }
                _status = value;
            }
        }
        public bool Viewed
        {
            // All over an empty list returns true, so an exchange with no transactions reads as
            // viewed.
            get { return _transactions.All(e => e.Viewed); }
            set
            {
                // True marks every transaction, but false resets only the first one, which is
                // enough to make the getter return false; with no transactions false changes
                // nothing and the getter stays true.
                if (value)
                {
                    foreach (var c in _transactions)
                    {
                        c.Viewed = value;
                    }
                }
                else
                {
                    if (_transactions.Any())
                    {
                        _transactions.First().Viewed = value;
                    }
                }
            }
        }
        public CheckDocumentState CheckState { get; set; }
        public string ForDepartmentCode
        {
            get
            {
                return _forDepartmentCode;
            }
        }
        public string UserLogin { get; set; }
        public string Warning { get; set; }
        /// <summary>
        /// When Warning is null or empty it is replaced outright, even by a null or empty
        /// extraWarning; otherwise a non-empty extraWarning is appended on a new line, so A then B
        /// gives A, Environment.NewLine, B, and an empty one is ignored.
        /// </summary>
        public void AddWarning(string extraWarning)
        {
            if (String.IsNullOrEmpty(this.Warning))
            {
                this.Warning = extraWarning;
            }
            else
            {
                if (!String.IsNullOrEmpty(extraWarning))
                {
                    this.Warning = this.Warning + Environment.NewLine + extraWarning;
                }
            }
        }
        public void TryAddWarning(string warning)
        {
            // Once a Protocol transaction exists the warning is dropped silently; AddWarning
            // itself has no such check.
            if (HasProtocol) return;
            AddWarning(warning);
        }
        public string Content { get; set; }
        public void TrySetContent(string content)
        {
            // Same guard as TryAddWarning: with a protocol present Content keeps its old value.
            if (HasProtocol) return;
            Content = content;
        }
        public IEnumerable<ITransaction> Transactions
        {
            get
            {
                return _transactions;
            }
            set
            {
                // Copies the sequence into a new list, so later changes to the caller's collection
                // are not seen here; a null value makes ToList throw ArgumentNullException.
                _transactions = value.ToList();
            }
        }
        public IEnumerable<ITransaction> ReadyToSendTransactions
        {
            get
            {
                // A deferred query over the live list, re-evaluated on each enumeration, so it
                // reflects status changes and transactions added after it was obtained.
                return _transactions.Where(t => t.Status == TransactionStatus.SendReady);
            }
        }
        /// <summary>
        /// Создание новой транзакции для обменного пакета
        /// с указанным типом
        /// </summary>
        public ITransaction AddTransaction(TransactionType transactionType)
        {
            // The new transaction starts as Created and carries this exchange's Identifier as a
            // string; it goes to the end of the list, so it becomes the MainDocument source only
            // when the list was empty.
            TransactionEntity newTransaction = new TransactionEntity();
            newTransaction.Type = transactionType;
            newTransaction.Status = TransactionStatus.Created;
            newTransaction.AssociateExchangeIdentifier = Identifier.ToString();
            _transactions.Add(newTransaction);
            return newTransaction;
        }
        public int? Year
        {
            get { return _year; }
            set
            {
                _year = value;
            }
        }
        public int? CorrectionNumber { get; set; }
        public string PeriodCode { get; set; }
        public IEnumerable<IPfrHistoryRecord> HistoryRecords
        {
            get
            {
                return _historyRecords;
            }
            set
            {
                // Copied into a new list as with Transactions; null throws.
                _historyRecords = value.ToList();
            }
        }
        public bool IsHistoryRecordsChanged
        {
            get
            {
                // Depends only on the list reference as judged by IsNotNull, not on whether
                // records were added, removed or edited.
                return this._historyRecords.IsNotNull();
            }
        }
        public IPfrHistoryRecord AddPfrHistoryRecord(DocumentExchangeHistoryAction action, DateTime date, string details)
        {
            // Each record gets a fresh Guid while the caller supplies the date; adding one marks
            // the exchange unsynchronized, as a status change does.
            var historyEntity = new PfrHistoryRecordEntity()
            {
                Action = action,
                Date = date,
                Details = details,
                Identifier = Guid.NewGuid()
            };
            _historyRecords.Add(historyEntity);
            IsSynchronized = false;
            return historyEntity;
        }
        public void RenewNote(string newContent)
        {
            // Unlike TrySetContent, this overwrites Content and resets Warning to an empty string
            // even when a Protocol transaction exists.
            this.Warning = "";
            this.Content = newContent;
        }
        /// <summary>
        /// Only adds a flag and never clears the flags already set. None, and any kind
        /// not listed here, leaves Categories unchanged.
        /// </summary>
        public void SetLetterCategory(PFRLetterKind category)
        {
            switch (category)
            {
                case PFRLetterKind.None:
                    return;
                case PFRLetterKind.LayotEDV:
                    Categories = Categories.SetFlag(DocumentExchangeCategories.EVDLayout);
                    break;
                case PFRLetterKind.ConcessionalProfessions:
                    Categories = Categories.SetFlag(DocumentExchangeCategories.ConcessionalProfessions);
                    break;
                case PFRLetterKind.PensionAssignment:
                    Categories = Categories.SetFlag(DocumentExchangeCategories.PensionAssignment);
                    break;
                // Sets only the RetroConvertion bit; GetLetterCategory also maps
                // RetroConvertionReply back to this kind.
                case PFRLetterKind.RetroConvertion:
                    Categories = Categories.SetFlag(DocumentExchangeCategories.RetroConvertion);
                    break;
                case PFRLetterKind.PfrMailing:
                    Categories = Categories.SetFlag(DocumentExchangeCategories.PFRMailing);
                    break;
                case PFRLetterKind.WorkerStateRequest:
                    Categories = Categories.SetFlag(DocumentExchangeCategories.WorkerStateRequest);
                    break;
            }
        }
        public PFRLetterKind GetLetterCategory()
        {
            // Tests flags in a fixed order and returns the first match, so when several bits are
            // set the earlier test wins: EVDLayout plus PensionAssignment yields LayotEDV, and
            // PFRMailing beats all others. Bits with no letter kind here, such as
            // InformationCollectionForm, fall through to None.
            if (this.Categories.HasFlag(DocumentExchangeCategories.PFRMailing))
            {
                return PFRLetterKind.PfrMailing;
            }
            if (this.Categories.HasFlag(DocumentExchangeCategories.EVDLayout))
            {
                return PFRLetterKind.LayotEDV;
            }
            if (this.Categories.HasFlag(DocumentExchangeCategories.ConcessionalProfessions))
            {
                return PFRLetterKind.ConcessionalProfessions;
            }
            if (this.Categories.HasFlag(DocumentExchangeCategories.PensionAssignment))
            {
                return PFRLetterKind.PensionAssignment;
            }
            if (this.Categories.HasFlag(DocumentExchangeCategories.WorkerStateRequest))
            {
                return PFRLetterKind.WorkerStateRequest;
            }
            if (this.Categories.HasFlag(DocumentExchangeCategories.RetroConvertion) || this.Categories.HasFlag(DocumentExchangeCategories.RetroConvertionReply))
            {
                return PFRLetterKind.RetroConvertion;
            }
            return PFRLetterKind.None;
        }
        public ITransaction GetLastTransactionOfType(TransactionType transactionType, bool throwOnError)
        {
            // Picks the match with the latest ReceiveDate; OrderByDescending is stable, so among
            // equal dates the one earlier in list order wins. With throwOnError false a missing
            // type yields null.
            var trans = this.Transactions.Where(p => p.Type == transactionType).OrderByDescending(t => t.ReceiveDate).FirstOrDefault();
            if (throwOnError && trans == null)
            {
                throw new Exception("Transaction not found: " + transactionType.FriendlyName());
            }
            return trans;
        }
        public ITransaction GetTransactionOfType(TransactionType transactionType, bool throwOnError)
        {
            // Returns the first match in list order rather than the newest, which can differ from
            // GetLastTransactionOfType when several transactions share a type.
            var trans = this.Transactions.FirstOrDefault(p => p.Type == transactionType);
            if (throwOnError && trans == null)
            {
                throw new Exception("Transaction not found: " + transactionType.FriendlyName());
            }
            return trans;
        }
        public void SetDepartmentCode(string depCode)
        {
            // The only way to change ForDepartmentCode; the value is stored as given, null
            // included.
            _forDepartmentCode = depCode;
        }
        public bool IsSynchronized { get; set; }
        public bool IsExternalMigrated { get; protected set; }
        public string SessionIdentifier { get; set; }
    }
}
