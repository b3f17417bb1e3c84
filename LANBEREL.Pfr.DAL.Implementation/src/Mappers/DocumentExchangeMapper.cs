/*
 * Maps document exchanges both ways between the business interface and the LINQ to SQL row. Scalar
 * fields are copied directly, and enums are cast to and from byte or int codes. Child transactions
 * are converted by the injected transaction mapper, and history records are mapped inline.
 * Identifiers are GUIDs on the business side and strings in storage, so they are compared via
 * `ToString`. When saving, the child collections are reconciled by identifier: rows missing from
 * the business lists are deleted on submit, unknown identifiers are added, and the rest are
 * updated in place.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

#endregion

namespace LANBEREL.Pfr.DAL.Implementation.Mappers
{
    internal class DocumentExchangeMapper : LinqToSqlMapper<IDocumentExchange, DocumentExchange, PfrDataContext>
    {
        /// <summary>
        /// Converts each child transaction, in both directions.
        /// </summary>
        protected IRepositoryMapper<ITransaction, Transaction> _transactionMapper;

        #region .ctor

        /// <summary>
        ///     Создает экземпляр DocumentExchangeMapper
        /// </summary>
        /// <param name="context">Контекст транзакции</param>
        public DocumentExchangeMapper(IRepositoryMapper<ITransaction, Transaction> transactionMapper, Func<PfrDataContext> context) : base(context)
        {
            _transactionMapper = transactionMapper;
        }

        #endregion

        public override void MapBusinesToStorage(IDocumentExchange bEntity, DocumentExchange sEntity)
        {
            sEntity.Identifier = bEntity.Identifier.ToString();

            // If there is no related identifier, the current `Connection` is kept. If no
            // connection row matches, `FirstOrDefault` sets `Connection` to null.
            if (bEntity.RelatedConnectionIdentifier != null)
            {
                var connectionCode = bEntity.RelatedConnectionIdentifier.ToString();
                sEntity.Connection = DataContext.Connections.FirstOrDefault(c => c.Identifier == connectionCode);
            }

            sEntity.Type = (byte)bEntity.Type;
            sEntity.Category = (int)bEntity.Categories;
            sEntity.Feature = (int)bEntity.FeatureEnum;
            sEntity.ResponseTo = bEntity.ResponseTo;
            sEntity.Status = (byte)bEntity.Status;
            // `SpecifyKind` only relabels the value and does not convert it, so a local time of
            // 10:00 is stored as 10:00 UTC.
            sEntity.CreateDate = DateTime.SpecifyKind(bEntity.CreateDate, DateTimeKind.Utc);
            sEntity.PackageVersion = (byte)bEntity.PackageVersion;
            sEntity.ExchangeID = bEntity.ExchangeID;
            sEntity.Content = bEntity.Content;
            sEntity.Warning = bEntity.Warning;
            sEntity.CheckState = (byte)bEntity.CheckState;
            sEntity.StartDate = bEntity.StartDate;
            sEntity.FinishDate = bEntity.FinishDate;
            sEntity.IsArchive = bEntity.IsArchive;
            sEntity.Year = bEntity.Year;
            sEntity.CorrectionNumber = bEntity.CorrectionNumber;
            sEntity.Direction = (byte)bEntity.Direction;
            sEntity.UserLogin = bEntity.UserLogin;
            sEntity.PeriodCode = bEntity.PeriodCode;
            sEntity.SessionIdentifier = bEntity.SessionIdentifier;

            MapTransactionsToStorage(sEntity, bEntity);

            // When the flag is false, stored history rows are neither deleted, added nor updated.
            if (bEntity.IsHistoryRecordsChanged)
                MapHistoryBusinesToStorage(bEntity, sEntity);


            sEntity.IsSynchronized = bEntity.IsSynchronized;
        }

        public override void MapStorageToBusines(DocumentExchange sEntity, IDocumentExchange bEntity)
        {
            // Stored identifiers must be GUID text, because the `Guid` constructor throws
            // `FormatException` otherwise.
            bEntity.Identifier = new Guid(sEntity.Identifier);
            bEntity.RelatedConnectionIdentifier = new Guid(sEntity.Connection.Identifier);
            bEntity.Type = (Repository.Enums.ExchangeType)sEntity.Type;
            bEntity.Categories = (Enums.DocumentExchangeCategories)sEntity.Category;
            bEntity.FeatureEnum = (Repository.Enums.PFRVersionFeature)sEntity.Feature;
            bEntity.ResponseTo = sEntity.ResponseTo;
            bEntity.Status = (Enums.DocumentExchangeStatus)sEntity.Status;
            bEntity.CreateDate = DateTime.SpecifyKind(sEntity.CreateDate, DateTimeKind.Utc);
            bEntity.PackageVersion = (Repository.Enums.PackageVersion)sEntity.PackageVersion;
            bEntity.ExchangeID = sEntity.ExchangeID;
            bEntity.Content = sEntity.Content;
            bEntity.Warning = sEntity.Warning;
            bEntity.CheckState = (global::LANBEREL.Repository.Enums.CheckDocumentState)sEntity.CheckState;
            bEntity.CorrectionNumber = sEntity.CorrectionNumber;
            bEntity.Year = sEntity.Year;
            bEntity.Direction = (Infrastructure.DAL.Enums.Direction)sEntity.Direction;
            ((IForDepartmentExchange)bEntity).SetDepartmentCode(sEntity.Connection.PFRDepartment.RegistrationNumber);
            bEntity.UserLogin = sEntity.UserLogin;
            bEntity.PeriodCode = sEntity.PeriodCode;
            bEntity.SessionIdentifier = sEntity.SessionIdentifier;
            bEntity.StartDate = sEntity.StartDate;
            bEntity.FinishDate = sEntity.FinishDate;
            bEntity.IsArchive = sEntity.IsArchive;
            MapTransactionsToBusines(sEntity, bEntity);

            MapHistoryStorageToBusines(sEntity, bEntity);
            bEntity.IsSynchronized = sEntity.IsSynchronized;
        }

        public override IDocumentExchange MapStorageToBusines(DocumentExchange sEntity)
        {
            // `IsExternalMigrated` is only passed to the constructor; the two-argument overload
            // never sets it.
            var doc = new DocumentExchangeEntity(sEntity.IsExternalMigrated);
            MapStorageToBusines(sEntity, doc);
            return doc;
        }
        
        private void MapTransactionsToBusines(DocumentExchange sEntity, IDocumentExchange bEntity)
        {
            // A new list replaces the entity's transactions, so it holds exactly the stored rows
            // after each load.
            var transactions = new List<ITransaction>();

            foreach (var sTran in sEntity.Transactions)
            {
                transactions.Add(_transactionMapper.MapStorageToBusines(sTran));
            }

            bEntity.Transactions = transactions;
        }

        private void MapTransactionsToStorage(DocumentExchange sEntity, IDocumentExchange bEntity)
        {
            var actualTransactionsID = bEntity.Transactions.Select(t => t.Identifier.ToString()).ToList();
            var storeTransactionsID = sEntity.Transactions.Select(t => t.Identifier).ToList();

            // Stored rows whose identifier is absent from the business list are scheduled for
            // deletion on the next submit. For example, with business {A,B} and stored {B,C}, C is
            // deleted, A is added and B is updated.
            var deletedTransactions = sEntity.Transactions.Where(d => !actualTransactionsID.Contains(d.Identifier)).ToList();
            DataContext.Transactions.DeleteAllOnSubmit(deletedTransactions);

            var addedTransactions = bEntity.Transactions.Where(d => !storeTransactionsID.Contains(d.Identifier.ToString())).ToList();
            foreach (var transaction in addedTransactions)
            {
                // The new row is tied to this exchange through its `DocumentExchange` association,
                // rather than through `InsertOnSubmit`, before the transaction mapper fills it.
                var tran = new Transaction { DocumentExchange = sEntity };
                _transactionMapper.MapBusinesToStorage(transaction, tran);
            }

            // Every transaction that was not just added already has a stored row, so the `First`
            // lookup below always finds a match.
            var changedTransactions = bEntity.Transactions.Except(addedTransactions).ToList();

            foreach (var transaction in changedTransactions)
            {
                var transactionIdent = transaction.Identifier.ToString();
                var storeTransaction = sEntity.Transactions.First(s => s.Identifier == transactionIdent);
                _transactionMapper.MapBusinesToStorage(transaction, storeTransaction);
            }
        }


        private void MapHistoryBusinesToStorage(IDocumentExchange bEntity, DocumentExchange sEntity)
        {
            // The query is deferred, so it runs when `DeleteAllOnSubmit` enumerates it. That
            // happens before any new history record is created below.
            var historyRecordsDel =
                            sEntity.DocumentExchangeHistoryRecords.Where(
                                s => bEntity.HistoryRecords.All(x => x.Identifier.ToString() != s.Identifier));
            DataContext.DocumentExchangeHistoryRecords.DeleteAllOnSubmit(historyRecordsDel);

            // This is materialized so that the `Except` call below compares against the same list
            // of objects.
            var historyRecordsInsert =
                bEntity.HistoryRecords.Where(
                    s => sEntity.DocumentExchangeHistoryRecords.All(x => x.Identifier != s.Identifier.ToString())).ToList();

            foreach (var rec in historyRecordsInsert)
            {
                var storerecord = new DocumentExchangeHistoryRecord
                    {
                        Action = (byte)rec.Action,
                        Date = rec.Date,
                        Details = rec.Details,
                        Identifier = rec.Identifier.ToString(),
                        DocumentExchange = sEntity
                    };
                // Unlike new transactions, history records are explicitly queued for insertion.
                DataContext.DocumentExchangeHistoryRecords.InsertOnSubmit(storerecord);
            }

            // The remaining records already exist in storage and are overwritten field by field.
            foreach (var rec in bEntity.HistoryRecords.Except(historyRecordsInsert))
            {
                var recIdent = rec.Identifier.ToString();
                var record = sEntity.DocumentExchangeHistoryRecords.First(s => s.Identifier == recIdent);

                record.Action = (byte)rec.Action;
                record.Date = rec.Date;
                record.Details = rec.Details;
                record.Identifier = rec.Identifier.ToString();
            }
        }

        private void MapHistoryStorageToBusines(DocumentExchange sEntity, IDocumentExchange bEntity)
        {
            var hrl = new List<IPfrHistoryRecord>();
            foreach (var sHisRec in sEntity.DocumentExchangeHistoryRecords)
            {
                // The byte action code is cast back to the enum, and the string identifier is
                // parsed into a GUID.
                var rec = new PfrHistoryRecordEntity
                    {
                        Action = (Enums.DocumentExchangeHistoryAction)sHisRec.Action,
                        Date = sHisRec.Date,
                        Details = sHisRec.Details,
                        Identifier = new Guid(sHisRec.Identifier)
                    };

                hrl.Add(rec);
            }

            bEntity.HistoryRecords = hrl;
        }
    }
}
