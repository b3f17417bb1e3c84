/*
 * Processes incoming documents for a connection, with special handling for a representative
 * company. InnerExecute first resolves which connection a new top-level message belongs to, then
 * passes that connection on to HandleDocument. CreateConfirm builds the receipt for a document.
 * WorkWithAttach saves every "приложение" document in the package as an attachment of the given
 * document, and fills in its KND, date and number when the document's own XML describes that file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources.Tax;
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
using System.IO;
using System.Xml.Linq;
using System.Xml;

namespace LANBEREL.Tax.Transport.Processing
{
    /// <summary>
    /// Обработчик входящих документов. 
    /// Действие для входящих документов не прошедших формальный контроль. 
    /// </summary>
    internal sealed class IncomingDocumentAction : AbstractIncomingDocumentAction
    {
        /// <summary>
        /// Выполнение действия
        /// </summary>
        /// <param name="cntx">Контекст исполнения</param>
        protected override void InnerExecute(ActionContext cntx)
        {
            IConnection connection = cntx.Environment.GetData<IConnection>("ConnectionEntity");
            var db = cntx.Environment.GetData<ITaxDalFacade>("DalFacade");
            var message = cntx.Environment.GetData<IMessage>("CurrentMessage");
            var checker = cntx.Environment.GetData<ISignatureChecker>("SignatureChecker");
            var varResources = cntx.Environment.GetData<IVariableResources>("VariableResources");
            var settings = cntx.Environment.GetData<ITaxSettingsService>("ApplicationSettings");
            var reportingStatistic = cntx.Environment.GetData<ITaxReportingStatisticRepository>("ReportingStatistic");
            var transportFacade = cntx.Environment.GetData<ITransportLayerFacade>("TransportFacade");
            var procurationService = cntx.Environment.GetData<IProcurationService>("ProcurationService");
            // The transaction rule's main document type picks the package document whose content
            // supplies the sender's INN and KPP.
            var mainSignatureTypeDoc = cntx.Environment.TransactionRule.MainDocument;

            // A representative connection receiving a new top-level message must find the
            // represented company by the sender's INN and KPP in the main document.
            if (connection.Company.RepresentativeMode == RepresentativeModeEnum.Representative
                && message.TopMessage.IsNull())
            {
                // Single throws unless exactly one document has the main document type.
                var doc = cntx.InputBuilder.PackageXml.Documents.Single(d => d.DocumentType == mainSignatureTypeDoc);
                using (Stream content = cntx.InputBuilder.Package[doc.File.Name].ContentAsStream)
                {
                    // The "as string" casts give null for any value that is not a string; the
                    // query below turns a null KPP into an empty string, but passes the INN as it
                    // is.
                    string inn = _searchService.GetParamValue(content, TaxParamNames.SenderInn) as string;
                    string kpp = _searchService.GetParamValue(content, TaxParamNames.SenderKpp) as string;

                    IConnection newConnection = db.Repositories.ConnectionRepository.Query(
                        new ConnectionQueryParam
                            {
                                Inn = inn,
                                Kpp = kpp.EmptyIfNull(),
                                IsAvailable = true,
                                ForArchiveCompany = false,
                                RepresentativeCompanyIdentifier = connection.Company.Identifier.ToString()
                            }).FirstOrDefault();

                    // When a represented company's connection is found, it replaces the
                    // representative connection for the rest of processing, and the message is
                    // re-linked to it.
                    if (newConnection.IsNotNull())
                    {
                        connection = newConnection;
                        message.RelatedConnection = connection;
                    }
                    else if ((inn != connection.Company.InnString) 
                        || (!kpp.IsNullEmpty() && !connection.Routes.Any(r => r.KppString == kpp)))
                    {
                        // This is reached only when no represented connection exists and the
                        // sender does not match the representative itself. For example, a matching
                        // INN with an empty KPP, or with a KPP equal to one of the connection's
                        // route KPPs, continues with the original connection; any other INN or KPP
                        // throws.
                        throw new Exception(string.Format(Text.RepresentNotFound, inn, kpp));
                    }
                }
            }

            // The connection passed here is either the one from the environment or the represented
            // company's connection found above.
            HandleDocument(cntx, connection, db, message, checker, varResources, settings, reportingStatistic, transportFacade, procurationService);
        }

        /// <summary>
        /// Создать квитанцию
        /// </summary>
        protected override void CreateConfirm(ActionContext cntx, IConnection connection, ITaxDalFacade db, IVariableResources varResources,
            ITaxSettingsService settings, ITransportLayerFacade transportFacade, IDocument document, IProcurationService procurationService)
        {
            // The same document is passed both as the top document and as the document the receipt
            // is built for.
            var helper = new AcceptNoteHelper(db, connection, document, cntx, document, varResources, settings, transportFacade, procurationService);
            helper.Create();
        }

        protected override void WorkWithAttach(IConnection connection, IDocument doc, IPackageBuilder bu, Dictionary<string, IDocument> attachments,
            ITaxDalFacade db, ISignatureChecker checker, ITaxSettingsService settings, ActionContext cntx, 
            IMessage message, int taxCode, int relayTaxCode, string kpp)
        {
            // This stays null when the document has no KND, which turns off the matching of
            // attachment descriptions below.
            IEnumerable<XElement> documents = null;

            // Attachment descriptions are read only from documents with a KND; otherwise
            // attachments are saved without KND or file properties.
            if (doc.Knd.IsNotNullEmpty())
            {
                using (XmlReader reader = XmlReader.Create(doc.Content))
                {
                    // XElement.Load reads the whole tree before the reader is disposed, so the
                    // deferred Descendants query can still be enumerated after the using block.
                    documents = XElement
                        .Load(reader, LoadOptions.PreserveWhitespace)
                        .Descendants(XName.Get("ИнфСообДок"));
                }
            }

            // The stream is rewound after reading the XML so later readers of doc.Content start at
            // the beginning.
            doc.Content.Position = 0;
            // Every attachment gets the Attachment content type with an Unknown format, plus the
            // tax codes and KPP taken from the caller.
            foreach (DocumentInfoXml attXml in bu.PackageXml.Documents.Where(p => p.DocumentType == "приложение"))
            {
                IDocument attachment = CreateIncomingDocument(
                    db, attXml, connection, taxCode, relayTaxCode, kpp,
                    DocumentContentType.Attachment, ContentType.Unknown, cntx);

                attachment.TopDocument = doc;

                // Descriptions are the child elements of each ИнфСообДок element, and their text
                // holds a file name. For example, a value "scan1.pdf" matches an attachment whose
                // original name is "scan1.jpg", because only the stems are compared.
                if (documents.IsNotNull())
                {
                    // Attachments are matched to their description by file name without extension.
                    XElement d = documents.Elements().FirstOrDefault(t => Path.GetFileNameWithoutExtension(t.Value) == Path.GetFileNameWithoutExtension(attXml.OriginalFileName));

                    if (d.IsNotNull())
                    {
                        // The KND, date and number are read from attributes of the matched
                        // element's parent ИнфСообДок element, not from the matched element
                        // itself.
                        attachment.Knd = d.Parent.Attribute(XName.Get("КНД_Док")).With(b => b.Value);

                        attachment.AsAttachProperties = new Dictionary<AttachmentParam, object>();

                        attachment.AsAttachProperties.Add(AttachmentParam.DocDate, d.Parent.Attribute(XName.Get("ДатаФайлДок")).With(b => b.Value));
                        attachment.AsAttachProperties.Add(AttachmentParam.DocNumber, d.Parent.Attribute(XName.Get("НомФайлДок")).With(b => b.Value));

                        // The KND code goes into the properties only when it is non-empty, so the
                        // dictionary can end up holding just the date and number.
                        if (!string.IsNullOrEmpty(attachment.Knd))
                            attachment.AsAttachProperties.Add(AttachmentParam.KNDCode, attachment.Knd);
                    }                    
                }

                // Add throws on a duplicate file name, so each attachment file must be unique
                // within the package.
                attachments.Add(attXml.File.Name, attachment);
                attachment.RelatedMessage = message;
                // The file's content and its signatures are attached to the attachment before it
                // is saved, and the attachment is linked to the current message.
                TaxTransportHelper.File2Document(db, bu.Package[attXml.File.Name], attachment);
                TaxTransportHelper.SaveSignatures(db, connection, bu, attXml, attachment, checker, settings);
                db.Repositories.DocumentRepository.Save(attachment);
            }
        }
    }
}
