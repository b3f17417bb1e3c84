using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Статус документа налоговой в общем виде: по ответу инспекции, по признакам ошибки,
    /// черновика и ожидания, и по направлению документа.
    /// </summary>
    public class DocInfrastructureStatusService : IDocInfrastructureStatusService
    {
        public StatementStatus GetStatementStatusOf(IDocument document)
        {
            if (document.IsError)
                return StatementStatus.Error;

            // Ответ инспекции решает первым.
            switch (document.AcceptState)
            {
                case DocumentAcceptState.Accepted:
                case DocumentAcceptState.Succeeded:
                    return StatementStatus.Accepted;
                case DocumentAcceptState.Rejected:
                    return StatementStatus.Rejected;
                case DocumentAcceptState.SpecificationRequared:
                    return StatementStatus.SpecificationRequared;
                case DocumentAcceptState.Error:
                case DocumentAcceptState.ServerError:
                    return StatementStatus.Error;
            }

            if (document.Direction == Direction.Incoming)
                return document.Viewed ? StatementStatus.Viewed : StatementStatus.Incoming;

            // Исходящий: черновик, затем отправленный или ожидающий ответа, затем готовый к отправке.
            if (document.IsDirty)
                return StatementStatus.Dirty;
            if (document.IsWaiting || document.SentReceiveDate.HasValue)
                return StatementStatus.Processing;
            return StatementStatus.ReadyToSend;
        }
    }
}
