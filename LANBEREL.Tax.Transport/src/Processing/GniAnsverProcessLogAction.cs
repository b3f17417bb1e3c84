/*
 * Records the tax authority's answer to a processed file. Each document in the incoming package is
 * saved as a child of the message's top document, its signatures are stored and an incoming
 * transaction is recorded. SaveDocument maps each document type string to a content type and may
 * set the top document's AcceptState to Accepted or Rejected, so the last such document in the
 * package decides the state. After the loop Execute gives every document the first one's creation
 * date and updates the accept-state and viewed counters. It then clears the top document's error
 * flag, builds an acceptance note through AcceptNoteHelper and saves the top document last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORDALOR.Tax.RepositoryXml;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Repository;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Transport.Builder;
using LANBEREL.Tax.Transport.Misc;
using LANBEREL.Tax.Transport.Packages.Xml;
using LANBEREL.Tax.Transport.Signature;
using LANBEREL.Utility.Extensions;
using LANBEREL.Resources.Tax;



namespace LANBEREL.Tax.Transport.Processing
{
    /// <summary>
    /// Обработчик входящих документов.
    /// Протоколирует ответ об обработке входящего файла
    /// </summary>
    internal class GniAnsverProcessLogAction : Action
    {
        private byte[] _originalZipDocument;
       
        /// <summary>
        /// Выполнить действие
        /// </summary>
        /// <param name="cntx">Контекст</param>
        public override void Execute(ActionContext cntx)
        {
            cntx.NotNull("cntx");

            var connection = cntx.Environment.GetData<IConnection>("ConnectionEntity");
            var db = cntx.Environment.GetData<ITaxDalFacade>("DalFacade");
            var msg = cntx.Environment.GetData<IMessage>("CurrentMessage");
            var checker = cntx.Environment.GetData<ISignatureChecker>("SignatureChecker");
            var varResources = cntx.Environment.GetData<IVariableResources>("VariableResources");
            var settings = cntx.Environment.GetData<ITaxSettingsService>("ApplicationSettings");
            var transportFacade = cntx.Environment.GetData<ITransportLayerFacade>("TransportFacade");
            var reportingStatistic = cntx.Environment.GetData<ITaxReportingStatisticRepository>("ReportingStatistic");
            var procurationService = cntx.Environment.GetData<IProcurationService>("ProcurationService");

            // topDoc is dereferenced below without a check, so this action expects the message to
            // have a top document.
            IDocument topDoc = db.Repositories.DocumentRepository.GetTopDocumentFor(msg, true);
            // In representative mode, statistics go to the available connection matched by the top
            // document's route, while SaveDocument and AcceptNoteHelper still receive the original
            // connection.
            IConnection currentCionnection = connection.Company.RepresentativeMode == LANBEREL.Repository.Enums.RepresentativeModeEnum.Representative
                               ? db.Repositories.ConnectionRepository.Query(new ConnectionQueryParam
                               {
                                   RouteIdentifier = topDoc.RelatedRoute.Identifier.ToString(),
                                   IsAvailable = true
                               }).First()
                               : connection;
            var documents = new List<IDocument>();
            foreach (var d in cntx.InputBuilder.PackageXml.Documents)
            {
                // все документы сохраняются в базу
                var doc = SaveDocument(d, connection, db, msg, topDoc, cntx.InputBuilder, checker, settings);
                documents.Add(doc);
                db.Repositories.DocumentRepository.Save(doc);
                // Each document's transaction is counted against the company of the
                // representative-aware connection.
                reportingStatistic.AddIncomingTransaction(currentCionnection.Company, doc, null);
            }
            // Every document gets the first document's creation date, so the whole package shares
            // one timestamp; on an empty list the lambda never runs.
            documents.ForEach(d => d.CreationDate = documents.First().CreationDate);

            // For XML queries the counters are updated for the AcceptState that SaveDocument may
            // just have set, with DocumentAcceptState.None passed alongside.
            if (topDoc.IsXmlQuery)
            {
                reportingStatistic.UpdateCounterOnAcceptStateChanged(currentCionnection.Company, 
                    topDoc, 
                    DocumentAcceptState.None);
            }

            if (topDoc.Viewed)
            {
                topDoc.Viewed = false;
                reportingStatistic.UpdateCounterOnViewedChanged(currentCionnection.Company, topDoc);
            }
            // The answer clears the error mark that ErrorAction sets on the top document.
            topDoc.IsError = false;
            
            
            // This needs at least one saved document, because First throws
            // InvalidOperationException on an empty list.
            cntx.Environment.PutData("DocumentType", documents.First().ContentType);

            // doc693 is the first saved document whose Order693ContentType is Xml, or null if
            // there is none.
            IDocument doc693 = documents.Any() ? documents.FirstOrDefault(d => d.Order693ContentType == ContentType.Xml) : null;

            var helper = new AcceptNoteHelper(db, connection, topDoc, cntx, doc693, varResources, settings, transportFacade, procurationService);
            helper.Create(); // создаем квитанцию
           
            // topDoc is saved after the note is created, so that its AcceptState, Viewed and
            // IsError changes persist.
            db.Repositories.DocumentRepository.Save(topDoc);
            
        }

        /// <summary>
        /// Saves one package document under topDoc with a content type chosen from its type string,
        /// sets per-type fields, may change topDoc's AcceptState, and then stores the document's
        /// signatures.
        /// </summary>
        private IDocument SaveDocument(DocumentInfoXml docXml, IConnection connection, ITaxDalFacade db,
                                       IMessage message, IDocument topDoc, IPackageBuilder bu,
                                       ISignatureChecker checker, ITaxSettingsService settings)
        {
            IDocument doc = null;
            switch (docXml.DocumentType)
            {
                case "ответ":
                    doc = TaxTransportHelper.SaveIncomingDocument(bu.Package, docXml, topDoc, message, db, DocumentContentType.AnswerForQuery);
                    doc.Viewed = false;
                    // The tax department and relay codes come from the parsed original file name,
                    // and int.Parse throws FormatException if either part is not numeric.
                    var fileNameParts = FileNameParts.Parse(docXml.OriginalFileName);
                    doc.TaxDepartmentCode = int.Parse(fileNameParts.TaxCode);
                    doc.RelayTaxDepartmentCode = int.Parse(fileNameParts.RelayTaxCode);
                    topDoc.AcceptState = DocumentAcceptState.Accepted;
                    break;

                case "уведомлениеОбОтказе":
                    doc = TaxTransportHelper.SaveIncomingDocument(bu.Package, docXml, topDoc, message, db, DocumentContentType.RefusalNotification);
                    doc.Description = string.Empty;
                    doc.Viewed = false;
                    break;

                case "сообщениеОНесоответствиях":
                    doc = TaxTransportHelper.SaveIncomingDocument(bu.Package, docXml, topDoc, message, db, DocumentContentType.UnmatchedMessage);
                    doc.Description = string.Empty;
                    doc.Viewed = false;
                    break;

                case "уведомлениеОбУточнении":
                    // The document is saved as a concretization notice and then retyped as the
                    // request variant, and the top document becomes Rejected.
                    doc = TaxTransportHelper.SaveIncomingDocument(bu.Package, docXml, topDoc, message, db, DocumentContentType.NotificationOfConcretization);
                    doc.ContentType = DocumentContentType.NotificationOfConcretizationRequest;
                    doc.Description = string.Empty;
                    doc.Viewed = false;
                    topDoc.AcceptState = DocumentAcceptState.Rejected;
                    break;
                case "извещениеОВводе":
                    // This uses the same content type as the concretization notice but keeps it
                    // unchanged, leaves Viewed as set by the helper and accepts the top document.
                    doc = TaxTransportHelper.SaveIncomingDocument(bu.Package, docXml, topDoc, message, db, DocumentContentType.NotificationOfConcretization);
                    topDoc.AcceptState = DocumentAcceptState.Accepted;
                    break;

                case "сообщениеОПроверке":
                    doc = TaxTransportHelper.SaveIncomingDocument(bu.Package, docXml, topDoc, message, db, DocumentContentType.MessageAboutVerification);
                    topDoc.AcceptState = DocumentAcceptState.Accepted;
                    break;
                    
                default:
                    // Any type string not listed above is reported through Helper.RaiseException
                    // with both the type and its code.
                    Helper.RaiseException(Text.Context_Dispatch,
                        string.Format(Text.ErrUnknownDocument, docXml.DocumentType, docXml.DocumentTypeCode), null);
                    break;
            }

            // Signatures are stored for each recognised document before Execute saves it.
            TaxTransportHelper.SaveSignatures(db, connection, bu, docXml, doc, checker, settings);
            return doc;
        }        
    }
}
