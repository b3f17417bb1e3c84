/*
 * Maps document exchanges in both directions between the business interface and the LINQ to SQL
 * storage row. Writing to storage copies the scalar fields and looks up the connection row by its
 * identifier string. It then reconciles three child collections (transactions, attributes and
 * history records) by diffing the two sides: storage rows with no business match are queued for
 * deletion, unmatched business items become new rows, and matched pairs are updated. Reading
 * builds an ExchangeEntity and rebuilds the child lists through the injected transaction,
 * attribute and connection mappers. Queued deletes and inserts reach the database only when the
 * data context submits its changes.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

#endregion

namespace LANBEREL.Fsgs.DAL.Implementation.Mappers
{
    internal class ExchangeMapper : LinqToSqlMapper<IDocumentExchange, DocumentExchange, FsgsDataContext>
    {
        /// <summary>
        /// Converts each transaction in both directions; on write it is called for both new and
        /// existing rows.
        /// </summary>
        protected IRepositoryMapper<ITransaction, Transaction> _transactionMapper;
        /// <summary>
        /// Used only when reading; on write the connection is resolved directly from DataContext.
        /// </summary>
        protected IRepositoryMapper<IConnection, Connection> _connectionMapper;
        protected IRepositoryMapper<IDocumentExchangeAttribute, DocumentExchangeAttribute> _attributesMapper;

        /// <summary>
        /// The connection mapper may be omitted, but MapStorageToBusines(DocumentExchange,
        /// IDocumentExchange) calls it.
        /// </summary>
        public ExchangeMapper(IRepositoryMapper<ITransaction, Transaction> transactionMapper, IRepositoryMapper<IDocumentExchangeAttribute, DocumentExchangeAttribute> attributesMapper,
                                IRepositoryMapper<IConnection, Connection> connectionMapper = null,
                                FsgsDataContext context = null)
            : base(context)
        {
            _transactionMapper = transactionMapper;
            _connectionMapper = connectionMapper;
            _attributesMapper = attributesMapper;
        }

        public override void MapBusinesToStorage(IDocumentExchange bEntity, DocumentExchange sEntity)
        {
            sEntity.Category = (int)bEntity.Category;
            sEntity.Comment = bEntity.Comment;
            // Connection Guids are stored as strings, so the lookup compares their string forms;
            // FirstOrDefault yields null when no row matches, which leaves the exchange without a
            // connection.
            var connIdentifier = bEntity.Connection.Identifier.ToString();
            var connection = DataContext.Connections.FirstOrDefault(c => c.Identifier == connIdentifier);
            sEntity.Connection = connection;
            sEntity.CreateDate = bEntity.CreateDate;
            sEntity.ExchangeID = bEntity.ExchangeID;
            sEntity.FinishDate = bEntity.FinishDate;
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.IsArchive = bEntity.IsArchive;
            sEntity.Type = (byte)bEntity.Type;
            sEntity.StartDate = bEntity.StartDate;
            sEntity.Status = (byte)bEntity.Status;
            sEntity.Description = bEntity.Description;
            // The child collections are reconciled after the scalar fields, in the order
            // transactions, attributes, history.
            MapTransactionBusinesToStorage(bEntity, sEntity);
            MapAttributeBusinesToStorage(bEntity, sEntity);
            MapHistoryBusinesToStorage(bEntity, sEntity);
            sEntity.IsSynchronized = bEntity.IsSynchronized;
        }

        public override void MapStorageToBusines(DocumentExchange sEntity, IDocumentExchange bEntity)
        {
            bEntity.Category = (DocumentExchangeCategory)sEntity.Category;
            bEntity.Comment = sEntity.Comment;
            bEntity.Connection = _connectionMapper.MapStorageToBusines(sEntity.Connection);
            bEntity.CreateDate = sEntity.CreateDate;
            bEntity.ExchangeID = sEntity.ExchangeID;
            bEntity.FinishDate = sEntity.FinishDate;
            // The stored identifier must be a valid Guid string, otherwise the Guid constructor
            // throws.
            bEntity.Identifier = new Guid(sEntity.Identifier);
            bEntity.IsArchive = sEntity.IsArchive;
            bEntity.Type = (ExchangeType)sEntity.Type;
            bEntity.StartDate = sEntity.StartDate;
            bEntity.Status = (DocumentExchangeStatus)sEntity.Status;
            bEntity.Description = sEntity.Description;
            MapTransactionStorageToBusines(sEntity, bEntity);
            MapAttributeStorageToBusines(sEntity, bEntity);
            bEntity.HistoryRecords = MapHistoryStorageToBusines(sEntity);
            bEntity.IsSynchronized = sEntity.IsSynchronized;
        }

        public override IDocumentExchange MapStorageToBusines(DocumentExchange sEntity)
        {
            // IsExternalMigrated is passed only through the constructor; the two-argument overload
            // does not copy it onto an existing entity.
            var result = new ExchangeEntity(sEntity.IsExternalMigrated);
            MapStorageToBusines(sEntity, result);
            return result;
        }

        private void MapTransactionStorageToBusines(DocumentExchange sEntity, IDocumentExchange bEntity)
        {
            var transactions = new List<ITransaction>();
            foreach (var sTransaction in sEntity.Transactions)
            {
                var bTransaction = _transactionMapper.MapStorageToBusines(sTransaction);
                // Each business transaction is stamped with the parent exchange's Guid.
                bTransaction.RelatedExchangeidentifier = new System.Guid(sEntity.Identifier);
                transactions.Add(bTransaction);
            }
            bEntity.Transactions = transactions;
        }

        private void MapTransactionBusinesToStorage(IDocumentExchange bEntity, DocumentExchange sEntity)
        {
            // Transactions are matched on the pair (Type, CreateDate). For example, storage
            // (1,A),(2,B) against business (1,A),(3,C) deletes (2,B), inserts (3,C) and updates
            // (1,A).
            var forDelete = sEntity.Transactions.Where(s => !bEntity.Transactions.Any(x => (int)x.Type == s.Type && (x.CreateDate == s.CreateDate))).ToList();
            DataContext.Transactions.DeleteAllOnSubmit(forDelete);

            var forInsert = bEntity.Transactions.Where(s => !sEntity.Transactions.Any(x => x.Type == (int)s.Type && (x.CreateDate == s.CreateDate))).ToList();
            foreach (var transaction in forInsert)
            {
                var insertTransaction = new Transaction();
                // Links the new row to its exchange before the mapper fills in the remaining
                // fields.
                insertTransaction.DocumentExchange = sEntity;
                _transactionMapper.MapBusinesToStorage(transaction, insertTransaction);
            }

            // Every business transaction not inserted has a matching storage row, so the First
            // call below finds one.
            foreach (var transaction in bEntity.Transactions.Except(forInsert))
            {
                var ident = (byte)transaction.Type;
                // When several storage rows share a type and date, only the first of them is
                // updated.
                var update = sEntity.Transactions.First(s => s.Type == ident && transaction.CreateDate == s.CreateDate);
                _transactionMapper.MapBusinesToStorage(transaction, update);
            }
        }

        private void MapAttributeStorageToBusines(DocumentExchange sEntity, IDocumentExchange bEntity)
        {
            var attributes = new List<IDocumentExchangeAttribute>();
            foreach (var sTransaction in sEntity.DocumentExchangeAttributes)
            {
                var bTransaction = _attributesMapper.MapStorageToBusines(sTransaction);
                attributes.Add(bTransaction);
            }
            bEntity.Attributes = attributes;
        }

        private void MapAttributeBusinesToStorage(IDocumentExchange bEntity, DocumentExchange sEntity)
        {
            // Attributes are matched on Type alone, so each type is treated as appearing at most
            // once per exchange.
            var forDelete = sEntity.DocumentExchangeAttributes.Where(s => !bEntity.Attributes.Any(x => (byte)x.Type == s.Type)).ToList();
            DataContext.DocumentExchangeAttributes.DeleteAllOnSubmit(forDelete);

            var forInsert = bEntity.Attributes.Where(s => !sEntity.DocumentExchangeAttributes.Any(x => x.Type == (byte)s.Type)).ToList();
            foreach (var transaction in forInsert)
            {
                var insertTransaction = new DocumentExchangeAttribute();
                insertTransaction.DocumentExchange = sEntity;
                _attributesMapper.MapBusinesToStorage(transaction, insertTransaction);
            }

            // The ToList takes a snapshot, so the loop does not iterate the lazy Except query
            // while rows are being mapped.
            foreach (var transaction in bEntity.Attributes.Except(forInsert).ToList())
            {
                var ident = (byte)transaction.Type;
                // Unless forInsert took this item, a row of the same type exists; duplicates of a
                // type only ever update the first row.
                var update = sEntity.DocumentExchangeAttributes.First(s => s.Type == ident);
                _attributesMapper.MapBusinesToStorage(transaction, update);
            }
        }

        private List<IHistoryRecord> MapHistoryStorageToBusines(DocumentExchange sEntity)
        {
            var rTemp = new List<IHistoryRecord>();
            foreach (var docEx in sEntity.DocumentExchangeHistories)
            {
                // History rows are converted inline rather than through a mapper, with Action cast
                // back from its stored byte.
                var temp = new HistoryRecordEntity { Identifier = new Guid(docEx.Identifier), Action = (DocumentHistoryAction)docEx.Action, Date = docEx.Date, Details = docEx.Details };
                rTemp.Add(temp);
            }
            return rTemp;
        }

        private void MapHistoryBusinesToStorage(IDocumentExchange bEntity, DocumentExchange sEntity)
        {
            //          delete
            var forDelete = sEntity.DocumentExchangeHistories.Where(s => bEntity.HistoryRecords.All(x => x.Identifier.ToString() != s.Identifier));
            // This query is not materialised; it is evaluated when DeleteAllOnSubmit enumerates
            // it.
            DataContext.DocumentExchangeHistories.DeleteAllOnSubmit(forDelete);

            //            insert
            var forInsert = bEntity.HistoryRecords.Where(s => sEntity.DocumentExchangeHistories.All(x => x.Identifier != s.Identifier.ToString())).ToList();
            foreach (var hist in forInsert)
            {
                var histRecord = new DocumentExchangeHistory();
                histRecord.Action = (byte)hist.Action;
                histRecord.Date = hist.Date;
                histRecord.Details = hist.Details;
                histRecord.Identifier = hist.Identifier.ToString();
                histRecord.DocumentExchange = sEntity;
                // Unlike transactions and attributes, history rows are queued for insertion
                // explicitly here.
                DataContext.DocumentExchangeHistories.InsertOnSubmit(histRecord);
            }

            // The remaining records all have a stored row with the same identifier, so First below
            // succeeds.
            foreach (var hist in bEntity.HistoryRecords.Except(forInsert))
            {
                var recIdent = hist.Identifier.ToString();
                var update = sEntity.DocumentExchangeHistories.First(s => s.Identifier == recIdent);
                update.Action = (byte)hist.Action;
                update.Date = hist.Date;
                update.Details = hist.Details;
                // Writes back the same identifier string that the row was matched on.
                update.Identifier = hist.Identifier.ToString();
            }
        }
    }
}
