/*
 * Retries a failed outgoing UPD step on the target exchange. It takes the most recently created
 * UPD transaction; only if that one failed does it open a new outgoing UPD transaction. The failed
 * transaction's documents are cloned, and each clone gets new name parameters and goes through the
 * transform chosen by its KND. The result is added to the new transaction. An exchange in Error is
 * then set back to Created; in every other case nothing changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORDALOR.Repository.EDO;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.FormInfrastructure.SearchParam;
using LANBEREL.Edo.LogicLayer.Document;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.ExchangeFlow.ExchangeActions;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Transforms;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    internal class RecreateTitleCustomerAction : ProcessAction
    {
        public override void Execute(ActionContext context)
        {
            var dalFacade = context.Environment.GetData<IEdoDalFacade>(Enums.ExchangeActionsContextParams.DalFacade.ToStringValue());
            var docTransformFacr = context.Environment.GetData<IDocumentTransformFactory>(Enums.ExchangeActionsContextParams.DocumentTransformFactory.ToStringValue());
            var searchParamSrv = context.Environment.GetData<IEdoSearchParamEngineService>(Enums.ExchangeActionsContextParams.SearchParamService.ToStringValue());
            var targetExchange = context.Environment.GetData<IDocumentExchange>(Enums.ExchangeActionsContextParams.TargetExchange.ToStringValue());
            // Sorting by CreationDate before the predicate makes this the newest UPD transaction.
            // If a failed UPD at 10:00 is followed by a sent one at 11:00, the 11:00 one is chosen
            // and no retry happens.
            var previousTransaction = targetExchange.RelatedTransactions.OrderByDescending(t => t.CreationDate).FirstOrDefault(t => t.Type == TransactionType.UPD);

            if (previousTransaction != null && previousTransaction.Status == TransactionStatus.Failed)
            {
                // The new transaction goes from the connection's email to the counterparty's
                // email, is outgoing and starts as Created.
                var currentTrans = targetExchange.AddTransaction(targetExchange.AssociatedConnection.Email, targetExchange.TargetContractingParty.Email, string.Empty, string.Empty, TransactionDirection.Out, TransactionStatus.Created, TransactionType.UPD, 42);
                // Run must finish before ClonedDocuments is read, which is why the activity is run
                // first.
                var copyActivity = new CopyDocumentsActivity(previousTransaction.RelatedDocuments, dalFacade);
                ((IActivity)copyActivity).Run(new ProgressReportBackground());
                foreach (var cDoc in ((ICopyDocumentsActivity)copyActivity).ClonedDocuments)
                {
                    // Clearing OriginalName keeps the clone from carrying the failed document's
                    // original name.
                    cDoc.OriginalName = string.Empty;
                    var nameCreateParams = new Dictionary<FormNameCreateParams, object>();
                    nameCreateParams.Add(FormNameCreateParams.CUSTOMER_ID, targetExchange.TargetContractingParty.AbonentIdentifier);
                    nameCreateParams.Add(FormNameCreateParams.SENDER_ID, targetExchange.AssociatedConnection.AbonentIdentifier);
                    nameCreateParams.Add(FormNameCreateParams.SENDING_DATE, DateTime.UtcNow);
                    // A fresh GUID per clone gives each renamed document its own identifier.
                    nameCreateParams.Add(FormNameCreateParams.DOCUMENT_ID, Guid.NewGuid());
                    // The KND read from the clone's content selects the transform; when no
                    // transform results, the clone is added unchanged.
                    var cldDoc = docTransformFacr.ForKnd(searchParamSrv.GetParamValue(cDoc.Content, TaxParamNames.DocKnd) as string)
                        .ForDocument(cDoc).UpdateName(nameCreateParams).GetResult();
                    currentTrans.AddDocument(cldDoc != null ? cldDoc.Transform(cDoc) : cDoc);
                }

                // Only the Error status is reset, so the exchange can continue with the new
                // transaction.
                if (targetExchange.Status == DocumentExchangeStatus.Error)
                {
                    targetExchange.Status = DocumentExchangeStatus.Created;
                }
            }
        }
    }
}
