/*
 * Maps document exchanges between the business IDocumentExchange and the DocumentExchange row,
 * including two child collections. Writing resolves the connection and target contracting party
 * from the context by string identifier, then reconciles history records and transactions against
 * what the row already holds: stored children with no business counterpart are queued for
 * deletion, matching ones are updated in place and the rest are created. Reading rebuilds both
 * collections as fresh lists, mapping transactions through the injected transaction mapper and
 * history records directly. Queued deletes take effect only when the data context submits its
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;
using LANBEREL.Edo.DAL.Enums;

namespace LANBEREL.Edo.DAL.Implementation.Content.Mappers
{
    class DocumentExchangeMapper : LinqToSqlMapper<IDocumentExchange, DocumentExchange, EdoDataContext>
    {
        /// <summary>
        /// Converts transactions in both directions; the contracting party and connection mappers
        /// are only used when reading.
        /// </summary>
        private IRepositoryMapper<IDocExTransaction, Transaction> _transactionMapper;
        private IRepositoryMapper<IContractingParty, Edo_ContractingParty> _contractingPartyMapper;
        private IRepositoryMapper<IConnection, Connection> _connectionMapper;

        public DocumentExchangeMapper(IRepositoryMapper<IDocExTransaction, Transaction> transactionMapper, 
            IRepositoryMapper<IContractingParty, Edo_ContractingParty> contractingPartyMapper,
            IRepositoryMapper<IConnection, Connection> connectionMapper, EdoDataContext context)
            : base(context)
        {
            _transactionMapper = transactionMapper;
            _contractingPartyMapper = contractingPartyMapper;
            _connectionMapper = connectionMapper;
            
        }

        #region IRepositoryMapper<DocumentExchangeEntity,EdoDataContext.DocumentExchange> Members

        public override void MapBusinesToStorage(IDocumentExchange bEntity, DocumentExchange sEntity)
        {
            var connection = this.DataContext.Connections.FirstOrDefault(c => c.Identifier == bEntity.AssociatedConnection.Identifier.ToString());
            sEntity.Connection = connection;
            // The party is looked up through the base class helper with the same string-identifier
            // match used for the connection above.
            var targetparty = base.GetEntityFromContext<Edo_ContractingParty>(c => c.Identifier == bEntity.TargetContractingParty.Identifier.ToString());
            sEntity.Edo_ContractingParty = targetparty;
            sEntity.CreateDate = bEntity.CreationDate;
            sEntity.ExchangeID = bEntity.ExchangeGuid;
            sEntity.FinishDate = bEntity.FinishDate;
            sEntity.GroupExchangeIdentifier = bEntity.GroupExchangeIdentifier;
            MapHistoryRecordsToStorage(bEntity, sEntity);
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.StartDate = bEntity.StartDate;
            sEntity.Status = (byte)bEntity.Status;
            MapTransactionsToStorage(bEntity, sEntity);
            sEntity.Type = (byte)bEntity.Type;
            sEntity.IsSynchronized = bEntity.IsSynchronized;
        }

        public override void MapStorageToBusines(DocumentExchange sEntity, IDocumentExchange bEntity)
        {
            bEntity.AssociatedConnection = _connectionMapper.MapStorageToBusines(sEntity.Connection);
            bEntity.CreationDate = sEntity.CreateDate;
            bEntity.ExchangeGuid = sEntity.ExchangeID;
            bEntity.FinishDate = sEntity.FinishDate;
            bEntity.GroupExchangeIdentifier = sEntity.GroupExchangeIdentifier;
            MapHistoryRecordsToBusiness(sEntity, bEntity);
            bEntity.Identifier = new  Guid(sEntity.Identifier);
            MapTransactionsToBusines(sEntity, bEntity);
            bEntity.StartDate = sEntity.StartDate;
            bEntity.Status = (DocumentExchangeStatus) sEntity.Status;
            bEntity.TargetContractingParty = _contractingPartyMapper.MapStorageToBusines(sEntity.Edo_ContractingParty);
            bEntity.Type = (LANBEREL.Edo.Repository.Enums.DocumentExchangeType) sEntity.Type;
            bEntity.IsSynchronized = sEntity.IsSynchronized;
        }

        
        #endregion

        public override IDocumentExchange MapStorageToBusines(DocumentExchange sEntity)
        {
            var doc = new DocumentExchangeEntity();

            MapStorageToBusines(sEntity, doc);

            return doc;
        }

        private void MapHistoryRecordsToStorage(IDocumentExchange bEntity, DocumentExchange sEntity)
        {
            // History records carry no identifier of their own, so a record is identified by its
            // CreationDate and Action pair. Example: stored (t1, 1) and (t2, 2) against business
            // (t2, 2) and (t3, 1) queues the t1 row for deletion, updates Details on the t2 row
            // and adds a new t3 row.
            var removedRecords = sEntity.HistoryRecords.Where(s=>bEntity.HistoryRecords.All(x=> s.CreationDate != x.CreationDate || s.Action != (int)x.Action));
            // DeleteAllOnSubmit enumerates the query here, before any new records are added below;
            // a row queued for deletion matches no business record, so the loop cannot pick it up
            // again.
            DataContext.HistoryRecords.DeleteAllOnSubmit(removedRecords);


            foreach (var newRecord in bEntity.HistoryRecords)
            {
                var newRecordActionCode = (byte)newRecord.Action;
                var oldRecord = sEntity.HistoryRecords.FirstOrDefault(h => h.CreationDate == newRecord.CreationDate && h.Action == newRecordActionCode);
                if (oldRecord.IsNull())
                {
                    oldRecord = new HistoryRecord();
                    // Adding the record to the row's collection ties it to this exchange.
                    sEntity.HistoryRecords.Add(oldRecord);
                }
                oldRecord.Action = newRecordActionCode;
                oldRecord.CreationDate = newRecord.CreationDate;
                oldRecord.Details = newRecord.Details;
            }
        }

        private  void MapHistoryRecordsToBusiness(DocumentExchange sEntity, IDocumentExchange bEntity)
        {
            var records = new List<IHistoryRecord>();
            foreach (var sRecord in sEntity.HistoryRecords)
            {
                var bRecord = new HistoryRecordEntity()
                                  {
                                      Action = (ActionType) sRecord.Action,
                                      CreationDate = sRecord.CreationDate,
                                      Details = sRecord.Details
                                  };
                records.Add(bRecord);
            }
            // The business side receives a new list on each read, so records mapped on an earlier
            // read are not shared.
            bEntity.HistoryRecords = records;
        }

        private void MapTransactionsToBusines(DocumentExchange sEntity, IDocumentExchange bEntity)
        {
            var records = new List<IDocExTransaction>();
            foreach (var sRecord in sEntity.Transactions)
            {
                records.Add(_transactionMapper.MapStorageToBusines(sRecord));
            }
            bEntity.RelatedTransactions = records;
        }

        private void MapTransactionsToStorage(IDocumentExchange bEntity, DocumentExchange sEntity)
        {
            // Transactions are matched by Identifier; ToList fixes the set to delete before the
            // loop below creates new rows.
            var removedRecords = sEntity.Transactions.Where(d => !bEntity.RelatedTransactions.Any(t => t.Identifier == d.Identifier)).ToList();
            DataContext.Transactions.DeleteAllOnSubmit(removedRecords);

            foreach (var newTransaction in bEntity.RelatedTransactions)
            {
                var oldRecord = sEntity.Transactions.FirstOrDefault(t => t.Identifier == newTransaction.Identifier);
                if (oldRecord.IsNull())
                {
                    oldRecord = new Transaction();
                    // Setting the parent association links the new transaction to this exchange
                    // without adding it to the collection by hand.
                    oldRecord.DocumentExchange = sEntity;
                }
                // One transaction mapper fills both new and existing rows, so inserts and updates
                // share the same field mapping.
                _transactionMapper.MapBusinesToStorage(newTransaction, oldRecord);
            }
        }


    }
}
