/*
 * Holds one document exchange: status, type, dates, links, an ordered list of transactions and a
 * list of history records. Factory methods create transactions and history records, fill them,
 * stamp the time and append them. FirstTransaction picks from the transactions according to the
 * exchange Type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL.Utility;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Edo.DAL.Builders;

namespace LANBEREL.Edo.DAL.Entities
{
    internal class DocumentExchangeEntity : BaseEntity, IDocumentExchange
    {
        private List<IDocExTransaction> _relatedTransactions;
        private List<IHistoryRecord> _historyRecords;

        public DocumentExchangeEntity()
        {
            _relatedTransactions = new List<IDocExTransaction>();
            _historyRecords = new List<IHistoryRecord>();
        }

        public IContractingParty TargetContractingParty { get; set; }

        public IConnection AssociatedConnection { get; set; }

        public DateTime CreationDate { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? FinishDate { get; set; }

        public DocumentExchangeStatus Status { get; set; }

        public DocumentExchangeType Type { get; set; }

        public string ExchangeGuid { get; set; }

        public string GroupExchangeIdentifier { get; set; }

        public bool IsSynchronized { get; set; }

        public IDocExTransaction FirstTransaction
        {
            // Selection is delegated to GetFirstTransaction with the current Type, so changing
            // Type can change which transaction is returned.
            get { return _relatedTransactions.GetFirstTransaction(Type); }
        }

        public IEnumerable<IDocExTransaction> RelatedTransactions
        {
            get
            {
                return _relatedTransactions;
            }
            set
            {
                // Copies the given sequence into a new list, so later changes to the caller's
                // collection do not reach this entity. A null value makes ToList throw
                // ArgumentNullException.
                _relatedTransactions = value.ToList();
            }
        }

        public IDocExTransaction AddTransaction(string fromEmail, string toEmail, string subject, string warning, TransactionDirection direction, TransactionStatus status, TransactionType type, byte serialNumber)
        {
            IDocExTransaction trans = new TransactionEntity();
            // Transactions are stamped in UTC, while CreateHistoryRecord below stamps history
            // records with local time.
            trans.CreationDate = DateTime.UtcNow;
            trans.Direction = direction;
            trans.FromEmail = fromEmail;
            trans.SerialNumber = serialNumber;
            trans.Status = status;
            trans.Subject = subject;
            trans.ToEmail = toEmail;
            trans.Type = type;
            trans.Warning = warning;
            // The identifier is a new Guid written as a 36-character lower-case string with
            // hyphens.
            trans.Identifier = Guid.NewGuid().ToString().ToLower();
            // Appended at the end, so list order is creation order. serialNumber is stored as
            // given and is not compared with the numbers of existing transactions.
            _relatedTransactions.Add(trans);
            return trans;
        }

        public IEnumerable<IHistoryRecord> HistoryRecords
        {
            get
            {
                return _historyRecords;
            }
            set
            {
                // Same copy-on-set rule as RelatedTransactions: a new list is made, and null
                // throws.
                _historyRecords = value.ToList();
            }
        }

        public IHistoryRecord CreateHistoryRecord(ActionType action, string details)
        {
            // Uses DateTime.Now, so history times are local, not UTC like transaction creation
            // times.
            var hr = new HistoryRecordEntity
            {
                Action = action,
                CreationDate = DateTime.Now,
                Details = details
            };

            _historyRecords.Add(hr);

            return hr;
        }
    }
}
