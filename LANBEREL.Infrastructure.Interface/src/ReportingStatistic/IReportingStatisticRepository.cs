/*
 * Per-company reporting statistics store, generic over transaction and entity connection types: it
 * lists upcoming reports and incoming transaction infos, marks reports sent, and records incoming
 * transactions.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.ReportingStatistic
{
    public interface IReportingStatisticRepository<TTransaction, TConnectionType>
        where TConnectionType : IEntity
    {
        void Init();

        IEnumerable<INextReportingInfo> GetNextReportingInfos(ICompany company);
        IEnumerable<IDocumentInfo> GetIncomingTransactionInfos(ICompany company);

        void SetReportSended(ICompany company, string identifier);

        /// <summary>
        /// The description argument is optional and defaults to null.
        /// </summary>
        void AddIncomingTransaction(ICompany company, TTransaction transaction, string description = null);
    }
}
