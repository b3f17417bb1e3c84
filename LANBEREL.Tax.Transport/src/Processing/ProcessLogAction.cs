/*
 * Handles an incoming tax-authority response message. Execute finds the top document the message
 * belongs to and lets SaveDocument store the response documents and their signatures from the
 * package. SaveDocument also sets the top document's accept state. Execute then creates an
 * acceptance note through a delegate, saves both documents and updates reporting statistics.
 * SaveDocument sends one NDFL-2 result transaction type to SaveNdfl2, which handles a protocol and
 * a registry. Every other type goes to SaveDeclaration, which maps the package's single document
 * type to a content type and accept state. All services come from the action environment by string
 * key.
 */
using System.Linq;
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
using LANBEREL.Tax.Transport.Delegates;
using LANBEREL.Tax.Transport.Packages;
using LANBEREL.Tax.Transport.Packages.Xml;
using LANBEREL.Tax.Transport.Signature;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.UnitOfWork;
using LANBEREL.Resources.Tax;

namespace LANBEREL.Tax.Transport.Processing
{
    internal class ProcessLogAction : Action
    {
        /// <summary>
        /// Chosen at construction and called by Execute once the saved document and its type are
        /// known.
        /// </summary>
        private CreateAcceptNoteDelegate _createAcceptNoteAction;

        public ProcessLogAction()
        {
            // The default delegate builds an AcceptNoteHelper from the arguments and runs Create.
            _createAcceptNoteAction = (db, connection, topDoc, cntx, document, varResources, settings, transportFacade, procurationService) =>
            {
                AcceptNoteHelper ah = new AcceptNoteHelper(db, connection, topDoc, cntx, document, varResources, settings, transportFacade, procurationService);
                ah.Create();
            };
        }

        /// <summary>
        /// Lets a caller supply another note-creation routine; Execute calls it unconditionally, so
        /// it must not be null.
        /// </summary>
        public ProcessLogAction(CreateAcceptNoteDelegate createAcceptNoteAction)
        {
            _createAcceptNoteAction = createAcceptNoteAction;
        }

        public override void Execute(ActionContext cntx)
        {
            cntx.NotNull("cntx");

            // Each lookup uses a fixed string key, so earlier steps must have put these objects
            // under exactly these names.
            IConnection connection = cntx.Environment.GetData<IConnection>("ConnectionEntity");
            ITaxDalFacade facade = cntx.Environment.GetData<ITaxDalFacade>("DalFacade");
            IMessage message = cntx.Environment.GetData<IMessage>("CurrentMessage");

            ISignatureChecker checker = cntx.Environment.GetData<ISignatureChecker>("SignatureChecker");
            IVariableResources varResources = cntx.Environment.GetData<IVariableResources>("VariableResources");
            ITaxSettingsService settings = cntx.Environment.GetData<ITaxSettingsService>("ApplicationSettings");
            ITransportLayerFacade transportFacade = cntx.Environment.GetData<ITransportLayerFacade>("TransportFacade");
            ITaxReportingStatisticRepository statisticRepo = cntx.Environment.GetData<ITaxReportingStatisticRepository>("ReportingStatistic");
            IProcurationService procurationService = cntx.Environment.GetData<IProcurationService>("ProcurationService");

            // The top document is the one this response belongs to; its flags and accept state are
            // changed below and saved at the end of Execute.
            IDocument topDoc = facade.Repositories.DocumentRepository.GetTopDocumentFor(message);

            // Captured before SaveDocument can change the accept state, so the final statistics
            // call receives both the old and the new state.
            DocumentAcceptState docAcceptState = topDoc.AcceptState;
            // Statistics are attributed to the current connection unless the company is a
            // representative. In that case the first available connection on the
            // report's route is used, and First throws if none exists.
            IConnection statisticsConnection = connection.Company.RepresentativeMode != RepresentativeModeEnum.Representative
                                                   ? connection
                                                   : facade.Repositories.ConnectionRepository.Query(new ConnectionQueryParam
                                                       {
                                                           RouteIdentifier = topDoc.RelatedRoute.Identifier.ToString(),
                                                           IsAvailable = true
                                                       }).First();

            IDocument protocolDocument = null;
            // protocolDocument is passed by ref because SaveNdfl2 fills it separately from the
            // returned registry document. Passing null as contentType lets both NDFL-2 documents
            // through the filters in SaveNdfl2.
            IDocument document = SaveDocument(connection, facade, message, topDoc, cntx.InputBuilder, ref protocolDocument, null, checker, settings);

            // A new response makes the top document unread again, and the viewed counter changes
            // only when the flag actually flips from true to false.
            if (topDoc.Viewed)
            {
                topDoc.Viewed = false;
                statisticRepo.UpdateCounterOnViewedChanged(statisticsConnection.Company, topDoc);
            }

            topDoc.IsError = false;

            // The document type is published in the environment before the note is created, so
            // later steps can read it. SaveDocument leaves document null when a package has no
            // registry; the protocol is then used in its place.
            if (document == null)
                document = protocolDocument;
            cntx.Environment.PutData("DocumentType", document.ContentType);
            // The note is given the response, or the protocol when there is no registry, as the
            // document it concerns.
            _createAcceptNoteAction(facade, connection, topDoc, cntx, document, varResources, settings, transportFacade, procurationService);

            facade.Repositories.DocumentRepository.Save(topDoc);
            facade.Repositories.DocumentRepository.Save(document);
            // Counted against statisticsConnection's company, which for a representative is the
            // route's connection rather than the receiving one.
            statisticRepo.AddIncomingTransaction(statisticsConnection.Company, document);
            // Passing the state captured before SaveDocument lets the counter move from old to
            // new, for example from the earlier state to Accepted after a reply.
            statisticRepo.UpdateCounterOnAcceptStateChanged(statisticsConnection.Company, topDoc, docAcceptState);
        }

        private static IDocument SaveDocument(IConnection connection, ITaxDalFacade db, IMessage message, IDocument topDoc, IPackageBuilder bu, ref IDocument protocolDocument, DocumentContentType? contentType, ISignatureChecker checker, ITaxSettingsService settings)
        {
            IDocument document = null;
            // Only this exact transaction type literal takes the NDFL-2 path; every other
            // transaction type is treated as a reply holding one document.
            if (bu.PackageXml.TransactionType == "РезультатПриемаФорма2НДФЛНО")
            {
                // document is passed by ref and stays null when the package has no registry entry.
                SaveNdfl2(connection, db, message, topDoc, bu, ref protocolDocument, contentType, checker, settings, ref document);
            }
            else
            {
                SaveDeclaration(connection, db, message, topDoc, bu, checker, settings, ref document);
            }

            return document;
        }

        private static void SaveDeclaration(IConnection connection, ITaxDalFacade db, IMessage message, IDocument topDoc,
                                            IPackageBuilder bu, ISignatureChecker checker, ITaxSettingsService settings,
                                            ref IDocument document)
        {
            // Single throws when the package lists zero documents or more than one, so this path
            // needs exactly one.
            DocumentInfoXml docInfo = bu.PackageXml.Documents.Single();
            // Each known type picks a content type. Most cases also set the top document's accept
            // state; the inconsistencies message leaves it unchanged.
            switch (docInfo.DocumentType)
            {
                case "ответ":
                    document = TaxTransportHelper.SaveIncomingDocument(bu.Package, docInfo, topDoc, message, db, DocumentContentType.Reply);
                    document.Viewed = false;
                    topDoc.AcceptState = DocumentAcceptState.Accepted;
                    break;
                case "сообщениеОНесоответствиях":
                    document = TaxTransportHelper.SaveIncomingDocument(bu.Package, docInfo, topDoc, message, db, DocumentContentType.InconsistenciesMessage);
                    document.Description = string.Empty;
                    document.Viewed = false;
                    break;
                case "уведомлениеОбУточнении":
                    // Stored as PutReceiver and then retyped to UpdateReceiver, so the saved
                    // entity ends with a different content type from the one passed in.
                    document = TaxTransportHelper.SaveIncomingDocument(bu.Package, docInfo, topDoc, message, db, DocumentContentType.PutReceiver);
                    document.ContentType = DocumentContentType.UpdateReceiver;
                    document.Description = string.Empty;
                    document.Viewed = false;
                    // The only case that leaves the top document in the SpecificationRequared
                    // state rather than Accepted or Rejected.
                    topDoc.AcceptState = DocumentAcceptState.SpecificationRequared;
                    break;
                case "извещениеОВводе":
                    // Uses the same PutReceiver type as the previous case but keeps it, and leaves
                    // Description and Viewed as SaveIncomingDocument set them.
                    document = TaxTransportHelper.SaveIncomingDocument(bu.Package, docInfo, topDoc, message, db, DocumentContentType.PutReceiver);
                    topDoc.AcceptState = DocumentAcceptState.Accepted;
                    break;
                case "сообщениеОПроверке":
                    document = TaxTransportHelper.SaveIncomingDocument(bu.Package, docInfo, topDoc, message, db, DocumentContentType.MessageOnCheck);
                    topDoc.AcceptState = DocumentAcceptState.Accepted;
                    break;
                case "сообщениеОПростОтметки":
                    document = TaxTransportHelper.SaveIncomingDocument(bu.Package, docInfo, topDoc, message, db, DocumentContentType.KvitBriefNoteMessage);
                    document.Description = string.Empty;
                    document.Viewed = false;
                    topDoc.AcceptState = DocumentAcceptState.Accepted;
                    break;
                case "уведомлениеОбОтказеОтметки":
                    document = TaxTransportHelper.SaveIncomingDocument(bu.Package, docInfo, topDoc, message, db, DocumentContentType.KvitNoticeOfRefusalOfMarkFromVelratro);
                    document.Description = string.Empty;
                    document.Viewed = false;
                    topDoc.AcceptState = DocumentAcceptState.Rejected;
                    break;
                default:
                    // The error text includes both the unrecognised type and its code.
                    Helper.RaiseException(Text.Context_Dispatch, string.Format(Text.ErrUnknownDocument, docInfo.DocumentType, docInfo.DocumentTypeCode), null);
                    break;
            }

            // Signatures are stored for the same package entry that produced the document.
            TaxTransportHelper.SaveSignatures(db, connection, bu, docInfo, document, checker, settings);
        }

        private static void SaveNdfl2(IConnection connection, ITaxDalFacade db, IMessage message, IDocument topDoc,
                                     IPackageBuilder bu, ref IDocument protocolDocument, DocumentContentType? contentType,
                                     ISignatureChecker checker, ITaxSettingsService settings,
                                     ref IDocument document)
        {
            // Accepted is the default; it becomes Rejected only when the protocol text contains
            // the rejection phrase.
            topDoc.AcceptState = DocumentAcceptState.Accepted;

            DocumentInfoXml packageProtocol = bu.PackageXml.FindDocumentByType("протоколПриема2НДФЛ");
            if (packageProtocol != null)
            {
                // A null contentType, which Execute always passes, admits the protocol; a set
                // value admits it only if it is the protocol HTML type.
                if (!contentType.HasValue || (contentType.HasValue && contentType.Value == DocumentContentType.Ndfl2AcceptProtocolHtml))
                {
                    protocolDocument = TaxTransportHelper.SaveIncomingDocument(bu.Package, packageProtocol, topDoc, message, db, DocumentContentType.Ndfl2AcceptProtocolHtml);
                    TaxTransportHelper.SaveSignatures(db, connection, bu, packageProtocol, protocolDocument, checker, settings);

                    // The protocol is saved here because Execute saves the registry document when
                    // there is one.
                    db.Repositories.DocumentRepository.Save(protocolDocument);

                    // Rewinds the stream so that ReadAllBytes reads the whole protocol from its
                    // start.
                    protocolDocument.Content.Position = 0;
                    // Decoded with code page 1251 (Windows Cyrillic) so the Cyrillic phrase can be
                    // matched.
                    string res = System.Text.Encoding.GetEncoding(1251).GetString(protocolDocument.Content.ReadAllBytes());
                    // ToUpper makes the match case-insensitive; any occurrence of the phrase
                    // anywhere in the protocol rejects the report.
                    if (res.ToUpper().Contains("ФАЙЛ НЕ ПРИНЯТ"))
                        topDoc.AcceptState = DocumentAcceptState.Rejected;

                    // Rewinds again so later readers of the content, such as the note step and the
                    // saves in Execute, start at the beginning.
                    protocolDocument.Content.Position = 0;
                } //if (!contentType.HasValue || (contentType.HasValue && contentType.Value == DocumentContentType.Ndfl2AcceptProtocolHtml))
            }

            // Looked up independently of the protocol, so a package may hold either, both or
            // neither.
            DocumentInfoXml packageRegistered = bu.PackageXml.FindDocumentByType("реестрПринятыхДокументов");
            if (packageRegistered != null)
            {
                if (!contentType.HasValue || (contentType.HasValue && contentType.Value == DocumentContentType.Ndfl2RegistryProcessedDocuments))
                {
                    // Only this document goes back to Execute through the ref; when it is absent,
                    // Execute falls back to protocolDocument.
                    document = TaxTransportHelper.SaveIncomingDocument(bu.Package, packageRegistered, topDoc, message, db, DocumentContentType.Ndfl2RegistryProcessedDocuments);
                    TaxTransportHelper.SaveSignatures(db, connection, bu, packageRegistered, document, checker, settings);
                }
            }
        }
    }
}
