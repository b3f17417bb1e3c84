/*
 * Runs one user action against an exchange. IsHalted, read after Run, tells the caller whether to
 * abandon its own flow.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL.Utility;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Edo.LogicLayer.Credentials.ExecutionRights;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
    public interface IExchangeUserProcessor
    {
        void Run(IDocumentExchange docEx);

        bool IsHalted { get; }
    }
}
