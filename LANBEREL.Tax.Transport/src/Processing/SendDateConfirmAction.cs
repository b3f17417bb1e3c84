/*
 * Handles a receipt that confirms when a report was sent or received. The receipt's confirmation
 * timestamp is copied onto the top document. Execute then saves the receipt with its signatures,
 * creates an acceptance note, and records an incoming transaction in the statistics. When set, the
 * transaction rule's MainDocument names the document type to look for. Otherwise the sent-date
 * type is tried first and the received-date type second. The CheckAsViewedSentDateConfirm flag
 * decides whether the receipt and its message count as already viewed. This action sets no accept
 * state itself.
 */
using TORDALOR.Tax.RepositoryXml;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Transport.Builder;
using LANBEREL.Tax.Transport.Packages;
using LANBEREL.Tax.Transport.Packages.Xml;
using LANBEREL.Tax.Transport.Signature;
using LANBEREL.Utility.Extensions;
using System.Linq;
using LANBEREL.UnitOfWork;
using LANBEREL.Resources.Tax;

namespace LANBEREL.Tax.Transport.Processing
{
    internal sealed class SendDateConfirmAction : Action
    {
        public override void Execute(ActionContext cntx)
        {
            cntx.NotNull("cntx");

            IConnection connection = cntx.Environment.GetData<IConnection>("ConnectionEntity");
            ITaxDalFacade facade = cntx.Environment.GetData<ITaxDalFacade>("DalFacade");
            IMessage message = cntx.Environment.GetData<IMessage>("CurrentMessage");
            bool checkAsViewed = cntx.Environment.GetData<bool>("CheckAsViewedSentDateConfirm");
            ISignatureChecker checker = cntx.Environment.GetData<ISignatureChecker>("SignatureChecker");
            IVariableResources varResources = cntx.Environment.GetData<IVariableResources>("VariableResources");
            ITaxSettingsService settings = cntx.Environment.GetData<ITaxSettingsService>("ApplicationSettings");
            ITransportLayerFacade transportFacade = cntx.Environment.GetData<ITransportLayerFacade>("TransportFacade");
            ITaxReportingStatisticRepository statisticRepo = cntx.Environment.GetData<ITaxReportingStatisticRepository>("ReportingStatistic");
            IProcurationService procurationService = cntx.Environment.GetData<IProcurationService>("ProcurationService");

            IDocument topDoc = facade.Repositories.DocumentRepository.GetTopDocumentFor(message);

            // When this is null or empty, SaveDocument falls back to searching for the two known
            // confirmation types.
            string mainDoc = cntx.Environment.TransactionRule.MainDocument;

            // Uses the same representative rule as the other processing actions; First throws if
            // the route has no available connection.
            IConnection statisticsConnection = connection.Company.RepresentativeMode != RepresentativeModeEnum.Representative
                                                   ? connection
                                                   : facade.Repositories.ConnectionRepository.Query(new ConnectionQueryParam
                                                       {
                                                           RouteIdentifier = topDoc.RelatedRoute.Identifier.ToString(),
                                                           IsAvailable = true
                                                       }).First();

            IDocument document;

            document = SaveDocument(connection, facade, message, topDoc, mainDoc, cntx.InputBuilder, checker, settings);
            // The chained assignment gives the receipt and the message the same viewed value from
            // the flag.
            document.Viewed = message.Viewed = checkAsViewed;

            // Here the note is created before DocumentType is published, the opposite order to
            // ProcessLogAction.
            AcceptNoteHelper ah = new AcceptNoteHelper(facade, connection, topDoc, cntx, document, varResources, settings, transportFacade, procurationService);
            ah.Create();

            cntx.Environment.PutData("DocumentType", document.ContentType);
            // When the receipt counts as viewed, the top document's flag is left alone. Otherwise
            // it becomes unread, and the counter changes only if it was set before.
            if (!checkAsViewed && topDoc.Viewed)
            {
                topDoc.Viewed = false;
                statisticRepo.UpdateCounterOnViewedChanged(statisticsConnection.Company, topDoc);
            }

            facade.Repositories.DocumentRepository.Save(document);
            facade.Repositories.DocumentRepository.Save(topDoc);
            statisticRepo.AddIncomingTransaction(statisticsConnection.Company, document);
        }

        private static IDocument SaveDocument(IConnection connection, ITaxDalFacade db, IMessage message,
                                              IDocument topDoc, string mainDoc, IPackageBuilder bu,
                                              ISignatureChecker checker, ITaxSettingsService settings)
        {
            DocumentInfoXml docInfo = null;
            if (string.IsNullOrEmpty(mainDoc))
            {
                // If a package holds both confirmation types, the sent-date confirmation wins.
                docInfo = bu.PackageXml.FindDocumentByType("подтверждениеДатыОтправки");
                if (docInfo == null)
                    docInfo = bu.PackageXml.FindDocumentByType("подтверждениеДатыПолучения");
            }
            else
            {
                docInfo = bu.PackageXml.FindDocumentByType(mainDoc);
            }

            if (docInfo == null)
            {
                // The message formats mainDoc, which is empty when the default search found
                // nothing.
                Helper.RaiseException(Text.Context_Processing,
                                      string.Format(Text.ErrCantFindFileDocByType, mainDoc), null);
            }

            // The descriptor's file name selects the file inside the package.
            PackageFile file = bu.Package[docInfo.File.Name];

            // Any type other than the sent-date literal, including a custom MainDocument type, is
            // parsed as the tax-department confirmation XML.
            if (docInfo.DocumentType == "подтверждениеДатыОтправки")
            {
                var sendDateConfirmXml = file.To<SendDateConfirmXml>();
                topDoc.PostServerConfirmDate = sendDateConfirmXml.Document.Confirm.DateTime;
            }
            else
            {
                var sendDateConfirmXml = file.To<TaxDepSendDateConfirmXml>();
                topDoc.PostServerConfirmDate = sendDateConfirmXml.Document.Confirm.DateTime;
            }

            // The same test picks the stored type: the sent-date literal gives
            // KvitSendDateConfirm, and anything else gives KvitTimeOfReceiptConfirm.
            DocumentContentType docType = (docInfo.DocumentType == "подтверждениеДатыОтправки")
                                          ? DocumentContentType.KvitSendDateConfirm
                                          : DocumentContentType.KvitTimeOfReceiptConfirm;
            IDocument document = TaxTransportHelper.SaveIncomingDocument(bu.Package,
                                                                         docInfo,
                                                                         topDoc,
                                                                         message,
                                                                         db,
                                                                         docType);

            TaxTransportHelper.SaveSignatures(db, connection, bu, docInfo, document, checker, settings);

            return document;
        }
    }
}
