/*
 * Maps document exchanges between business objects and LINQ to SQL rows in both directions. Going
 * to storage, scalar fields are copied and the connection row is looked up by identifier. The
 * transaction and history collections are reconciled against existing child rows by comparing
 * business GUIDs with their string form in storage: unmatched rows are queued for deletion, new
 * items get new rows, and matched items are updated in place. Loading creates the entity, fills
 * scalars, rebuilds history records and maps each transaction through the injected mapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntityType = LANBEREL.Pribevio.DAL.Entities.DocumentExchangeEntity;
using StorageType  = LANBEREL.Pribevio.DAL.Implementation.Content.DataContext.DocumentExchange;
using Connection = LANBEREL.Pribevio.DAL.Implementation.Content.DataContext.Connection;
using Transaction = LANBEREL.Pribevio.DAL.Implementation.Content.DataContext.Transaction;
using HistoryRecord = LANBEREL.Pribevio.DAL.Implementation.Content.DataContext.DocumentExchangeHistoryRecord;

namespace LANBEREL.Pribevio.DAL.Implementation.Mappers
{
    using System.Collections.Concurrent;
    using Entities;
    using LANBEREL.Pribevio;
    using LANBEREL.Pribevio.DAL.Enums;
    using LANBEREL.UnitOfWork.Linq2Sql;
    using LANBEREL.UnitOfWork;
    using LANBEREL.Utility.Extensions;

    class ExchangeMapper : LinqToSqlMapper<IDocumentExchange, StorageType, Content.DataContext.PribevioDataContext>
    {
        /// <summary>
        /// Maps each child transaction in both directions; the exchange itself only decides which
        /// rows are added, removed or looked up.
        /// </summary>
        protected IRepositoryMapper<ITransaction, Transaction> _transactionMapper;
        /// <summary>
        /// Used only when loading; on saving, the connection row is found directly in the data
        /// context.
        /// </summary>
        protected IRepositoryMapper<IConnection, Connection> _connectionMapper;
        
        public ExchangeMapper(IRepositoryMapper<ITransaction, Transaction> transactionMapper, IRepositoryMapper<IConnection, Connection> connectionMapper, Content.DataContext.PribevioDataContext context)
            : base(context)
        {
            _transactionMapper = transactionMapper;
            _connectionMapper = connectionMapper;
        }

        public override void MapBusinesToStorage(IDocumentExchange bEntity, StorageType sEntity)
        {
            sEntity.Comment = bEntity.Comment;
            var connIdentifier = bEntity.Connection.Identifier.ToString();
            // Identifiers are stored as GUID strings, so the business GUID is converted before the
            // lookup. With no matching row, FirstOrDefault gives null and the exchange is saved
            // without a connection.
            var connection = DataContext.Connections.FirstOrDefault(c => c.Identifier == connIdentifier);
            sEntity.Connection = connection;
            sEntity.CreateDate = bEntity.CreateDate;
            sEntity.ExchangeID = bEntity.ExchangeID;
            sEntity.FinishDate = bEntity.FinishDate;
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.IsArchive = bEntity.IsArchive;
            sEntity.IsDeleted = bEntity.IsDeleted;
            sEntity.IsSignaturesOK = bEntity.IsSignaturesOk;
            // A missing quarter becomes a null period; otherwise the enum value is stored as a
            // byte.
            sEntity.Period = bEntity.Quart.HasValue ? (byte?)bEntity.Quart.Value : null;
            sEntity.StartDate = bEntity.StartDate;
            sEntity.Status = (byte)bEntity.Status;
            sEntity.Year = bEntity.Year;

            // Reconciles child rows; deletions and history inserts are only queued on the data
            // context and take effect when its changes are submitted.
            MapHistoryBusinesToStorage(bEntity, sEntity);
            MapTransactionBusinesToStorage(bEntity, sEntity);

            sEntity.IsSynchronized = bEntity.IsSynchronized;
        }

        public override void MapStorageToBusines(StorageType sEntity, IDocumentExchange bEntity)
        {
            bEntity.Comment = sEntity.Comment;
            bEntity.Connection = _connectionMapper.MapStorageToBusines(sEntity.Connection);
            bEntity.CreateDate = sEntity.CreateDate;
            bEntity.FinishDate = sEntity.FinishDate;
            bEntity.Identifier = new Guid(sEntity.Identifier);
            bEntity.IsArchive = sEntity.IsArchive;
            bEntity.IsDeleted = sEntity.IsDeleted;
            bEntity.IsSignaturesOk = sEntity.IsSignaturesOK;
            // An ExchangeID already set on the business entity is kept rather than overwritten by
            // the stored one.
            if (bEntity.ExchangeID.IsNull())
            {
                bEntity.ExchangeID = sEntity.ExchangeID;
            }
            // A null period leaves Quart as it was on the entity.
            if (sEntity.Period != null) bEntity.Quart = (PribevioReportingPeriodType)sEntity.Period;
            bEntity.StartDate = sEntity.StartDate;
            bEntity.Status = (DocumentExchangeStatus)sEntity.Status;
            bEntity.Year = sEntity.Year;
            bEntity.HistoryRecords = MapHistoryStorageToBusines(sEntity);
            MapTransactionStorageToBusines(sEntity, bEntity);
            bEntity.IsSynchronized = sEntity.IsSynchronized;
        }

        public override IDocumentExchange MapStorageToBusines(StorageType sEntity)
        {
            // The migration flag goes through the constructor; the other fields are filled by the
            // overload above.
            IDocumentExchange entity = new EntityType(sEntity.IsExternalMigrated);
            MapStorageToBusines(sEntity, entity);
            return entity;
        }

        private void MapTransactionStorageToBusines(StorageType sEntity, IDocumentExchange bEntity)
        {
            var transactions = new List<ITransaction>();
            
            foreach (var sTransaction in sEntity.Transactions) 
            {
                // Each transaction gets its parent exchange's identifier, parsed from the stored
                // string.
                var bTransaction = _transactionMapper.MapStorageToBusines(sTransaction);
                bTransaction.DocumentExchangeIdentifier =
                    new Guid(sEntity.Identifier);
                transactions.Add(bTransaction);
            }
            // The entity's transaction list is replaced, not merged.
            bEntity.Transactions = transactions;

            

        }
        private void MapTransactionBusinesToStorage(IDocumentExchange bEntity, StorageType sEntity)
        {
            // Example: rows {A, B} and business items {B, C} give deleted {A}, added {C} and
            // edited {B}. The list is materialized before the rows are queued for deletion.
            var deleted = sEntity.Transactions.Where(s => !bEntity.Transactions.Any(x => x.Identifier.ToString() == s.Identifier)).ToList();
            
            DataContext.Transactions.DeleteAllOnSubmit(deleted);

            var added = bEntity.Transactions.Where(s => !sEntity.Transactions.Any(x => x.Identifier == s.Identifier.ToString())).ToList();
            foreach (var sTransaction in added)
            {
                // The new row is tied to the exchange through its DocumentExchange association and
                // is not passed to InsertOnSubmit, unlike new history records.
                var sTransaction2 = new Transaction();
                sTransaction2.DocumentExchange = sEntity;
                _transactionMapper.MapBusinesToStorage(sTransaction, sTransaction2);
            }
            // Except compares the business objects with their default equality, so the remaining
            // items are those whose identifier already had a row when added was built, and First
            // below finds that row.
            var edited = bEntity.Transactions.Except(added).ToList();
            foreach (var item in edited) 
            {
                var ident = item.Identifier.ToString();
                var sTransaction = sEntity.Transactions.First(s => s.Identifier == ident);
                _transactionMapper.MapBusinesToStorage(item, sTransaction);
            }
            
        }

        /// <summary>
        /// History records are rebuilt as new entities on each load, with the stored byte action
        /// cast to DocumentHistoryAction.
        /// </summary>
        private List<IHistoryRecord> MapHistoryStorageToBusines(StorageType sEntity)
        {
            var historyRecords = new List<IHistoryRecord>();
            foreach (var s in sEntity.DocumentExchangeHistoryRecords)
            {
                var historyRecord = new HistoryRecordEntity()
                {
                    Action = (DocumentHistoryAction) s.Action,
                    Date = s.Date,
                    Details = s.Details,
                    Identifier = new Guid(s.Identifier)
                };
                historyRecords.Add(historyRecord);
            }
            return historyRecords;
        }
        private void MapHistoryBusinesToStorage(IDocumentExchange bEntity, StorageType sEntity)
        {

            // Rows whose identifier matches no business record are queued for deletion.
            var deletedHistory =
                sEntity.DocumentExchangeHistoryRecords.Where(
                    s => bEntity.HistoryRecords.All(x => x.Identifier.ToString() != s.Identifier));
            DataContext.DocumentExchangeHistoryRecords.DeleteAllOnSubmit(deletedHistory);
            // Records without a row yet get a new row, inserted on submit and linked to the
            // exchange.
            var addedRecords = bEntity.HistoryRecords.Where(s => sEntity.DocumentExchangeHistoryRecords.All(x => x.Identifier != s.Identifier.ToString())).ToList();
            foreach (var rec in addedRecords)
            {
                var historyRecord = new HistoryRecord();
                historyRecord.Action = (byte)rec.Action;
                historyRecord.Date = rec.Date;
                historyRecord.Details = rec.Details;
                historyRecord.Identifier = rec.Identifier.ToString();
                historyRecord.DocumentExchange = sEntity;
                DataContext.DocumentExchangeHistoryRecords.InsertOnSubmit(historyRecord);
            }
            // The rest already have a row, found by identifier and overwritten field by field.
            var editedRecords = bEntity.HistoryRecords.Except(addedRecords);
            foreach (var rec in editedRecords)
            {
                var recIdent = rec.Identifier.ToString();
                var editedrec = sEntity.DocumentExchangeHistoryRecords.First(s => s.Identifier == recIdent);
                editedrec.Action = (byte)rec.Action;
                editedrec.Date = rec.Date;
                editedrec.Details = rec.Details;
                editedrec.Identifier = rec.Identifier.ToString();
            }
        }
    }
}
