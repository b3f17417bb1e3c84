/*
 * Creates an outgoing clarification note (NoteOfClarification) for a document received in an
 * exchange. Run takes the exchange's connection and counterparty and calls CreateDocument.
 * CreateDocument marks the RearrangementAccepted transaction as sent, drops a created
 * AcknowledgedNoteOfClarification transaction and asks the subclass for the source document
 * through GetDocument. It then creates a new document record tied to that transaction and fills
 * the note from the company, counterparty, source document and CEO certificate. ModifyNoteContent
 * adds format-specific data before the note is serialized into the new document's content; the
 * generic subclass implements that hook by deserializing the source as T and calling
 * BodyOfDocument.
 */
using System;
using System.IO;
using System.Linq;
using Edo.Repository.Xml.Format.UVUTOCH;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
    /// <summary>
    /// Generic layer between the shared note builder and the per-format processors. T is the XML
    /// type that the source document's content is deserialized into.
    /// </summary>
    internal abstract class NoteOfClarificationCreateProcessor<T> : NoteOfClarificationCreateProcessor
        where T : class
    {
        /// <summary>
        /// Subclasses copy identifying data from the deserialized source document into the already
        /// built note.
        /// </summary>
        public abstract void BodyOfDocument(Файл noteBody, T invoiceDocObjRep);

        public NoteOfClarificationCreateProcessor(IEdoDalFacade dalFacade, 
            IVariableResources varResources, 
            ISerializationService serializationService, 
            IDocumentTransformFactory docNameFactory, string rejectionReason) : 
            base(dalFacade, varResources, serializationService, docNameFactory, rejectionReason)
        {
        }

        /// <summary>
        /// Called by CreateDocument with the source document's content stream, after the common
        /// note fields are set and before serialization.
        /// </summary>
        protected override void ModifyNoteContent(Stream sourceContent, Файл noteBody)
        {
            // Any failure to read the stream as T propagates out of CreateDocument, and no content
            // is written to the new document.
            var document = _serializationService.Deserialize<T>(sourceContent);

            BodyOfDocument(noteBody, document);
        }
    }

    /// <summary>
    /// Non-generic base that holds the whole note-creation flow. Subclasses supply only the source
    /// document (GetDocument) and any extra body content (ModifyNoteContent).
    /// </summary>
    internal abstract class NoteOfClarificationCreateProcessor : BaseExchangeProcessor
    {
        private IVariableResources _varResources;
        /// <summary>
        /// Copied verbatim into the note's ТекстУведУточ field.
        /// </summary>
        private readonly string _rejectionReason;

        /// <summary>
        /// Returns the received document the note refers to. CreateDocument reads its creation
        /// date, original name, signature and content.
        /// </summary>
        public abstract IDocument GetDocument(IDocumentExchange docExchange);

        public NoteOfClarificationCreateProcessor(IEdoDalFacade dalFacade,
            IVariableResources varResources,
            ISerializationService serializationService,
            IDocumentTransformFactory docNameFactory, string rejectionReason) :
            base(dalFacade, serializationService, docNameFactory)
        {
            _varResources = varResources;
            _rejectionReason = rejectionReason;
        }

        /// <summary>
        /// Precondition: the exchange must contain a RearrangementAccepted transaction, because it
        /// is dereferenced right away. creatingStatus is always set to Success on the normal path.
        /// </summary>
        private IDocument CreateDocument(IConnection conn, IContractingParty party, IDocumentExchange docExchange, out DocumentCreatingStatus creatingStatus)
        {
            // The new note document is attached to this transaction, and its status is switched to
            // Sent before the note is built.
            var transaction = docExchange.RelatedTransactions.FirstOrDefault(t => t.Type == TransactionType.RearrangementAccepted);
            transaction.Status = TransactionStatus.Sent;

            // Only a transaction of this type that is still in Created status is removed.
            var docTrans = docExchange.RelatedTransactions.FirstOrDefault(
                t => t.Type == TransactionType.AcknowledgedNoteOfClarification &&
                     t.Status == TransactionStatus.Created);
            if (docTrans!=null)
            {
                // Replaces the collection with a copy that lacks docTrans. Except also drops
                // duplicate entries, and later lookups in this method, including GetDocument, no
                // longer see that transaction's documents.
                docExchange.RelatedTransactions =
                    docExchange.RelatedTransactions.Except(new[] { docTrans })
                               .ToArray();
            }

            // The subclass search runs after the removal above, so it covers only the remaining
            // transactions.
            var doc = GetDocument(docExchange);
            // Only the first signature of the source document is embedded in the note; with none,
            // ЭЦППолФайл becomes an empty string.
            var signature = doc.DocumentSignatures.FirstOrDefault();

           // The name fields start empty, and TransformDocumentName fills them next. This order
           // matters because the note's ИдФайл is taken from document.Name below.
           var document = _dalFacade.Repositories.DocumentRepository.CreateNew().Configure(string.Empty, string.Empty, string.Empty, 
                                                             DateTime.UtcNow, DocumentType.NoteOfClarification, false).AssociateWithConnection(conn).
               AssociateWithContractingParty(party).AssociateWithTransaction(transaction).Done();

            document = TransformDocumentName(conn, party, document);

            // The signer block comes from the company's CEO certificate, so creation stops here
            // when none is selected.
            if (conn.Company.CeoCertificate == null)
            {
                throw new Exception("У компании не выбран сертификат");
            }
            // The boolean results of these subject parsers are not checked, so whatever the out
            // variables hold is written into the signer block.
            string position;
            conn.Company.CeoCertificate.TryGetPositionFromSubject(out position);
            string last;
            string first;
            string middle;
            conn.Company.CeoCertificate.TryGetNamesFromSubject(out last, out first, out middle);

            // УчастЭДО describes this connection's company as the participant and ОтпрДок
            // describes the counterparty that sent the source document. ВремяПол and ДатаПол come
            // from the source document's CreationDate; for example, a time of 14:05:09 is written
            // as "14.05.09".
            var noteBody = new Файл
                     {
                         ИдФайл =
                             Path.GetFileNameWithoutExtension(document.Name),
                         ВерсПрог = _varResources.ProductVersion.ToString(),
                         Документ = new ФайлДокумент
                                    {
                                        УчастЭДО = new СвУчастЭДО
                                                   {
                                                       ИдУчастЭДО =
                                                           conn.AbonentIdentifier,
                                                       Item = GetConnectionInfo(conn)
                                                   },
                                        ОтпрДок = new СвУчастЭДО
                                                  {
                                                      ИдУчастЭДО =
                                                          party.AbonentIdentifier.ToString(),
                                                      Item = GetPartyInfo(party.LegalInfo)
                                                  },
                                        СвУведУточ = new ФайлДокументСвУведУточ
                                                 {
                                                     ВремяПол =
                                                         doc.CreationDate.ToString(
                                                             "HH.mm.ss"),
                                                     ДатаПол =
                                                         doc.CreationDate.ToString(
                                                             "dd.MM.yyyy"),
                                                     СведПолФайл =
                                                         new ФайлДокументСвУведУточСведПолФайл
                                                         {
                                                             ИмяПостФайла =
                                                                 Path
                                                                 .GetFileNameWithoutExtension(
                                                                     doc.OriginalName),
                                                             ЭЦППолФайл =
                                                                 signature.IsNotNull()
                                                                     ? Convert.ToBase64String
                                                                           (signature.Content
                                                                                     .ReadAllBytes
                                                                                ())
                                                                     : string.Empty
                                                         },
                                                     ТекстУведУточ
                                                         =
                                                         _rejectionReason
                                                 },
                                        Подписант = new ФайлДокументПодписант
                                                    {
                                                        Должность = position,
                                                        ФИО = new ФИОТип
                                                              {
                                                                  Имя = first,
                                                                  Отчество = middle,
                                                                  Фамилия = last
                                                              }
                                                    }
                                    }
                     };

            // Lets the subclass add format-specific data to the fully built note before it is
            // serialized; the base implementation does nothing.
            ModifyNoteContent(doc.Content, noteBody);

            // The note is serialized in Windows-1251. The old content is cleared first, then
            // replaced with all the serialized bytes.
            using (
                var newDocumentContentStream = _serializationService.Serialize(noteBody, Encodings.Windows1251)
                )
            {
                document.ClearContent();
                document.Content.WriteData(newDocumentContentStream.ReadAllBytes());
                
                creatingStatus = DocumentCreatingStatus.Success;
                return document;
            }
        }

        /// <summary>
        /// Entry point. It relies on the exchange already having an associated connection and a
        /// target counterparty.
        /// </summary>
        public override void Run(IDocumentExchange docEx)
        {
            var conn = docEx.AssociatedConnection;
            var party = docEx.TargetContractingParty;

            DocumentCreatingStatus status;
            var document = CreateDocument(conn, party, docEx, out status);

            if (status == DocumentCreatingStatus.Cancel)
            {
                _isHalted = true;
                return;
            }
        }

        /// <summary>
        /// Extension point with an empty default; the generic subclass overrides it to deserialize
        /// the source document.
        /// </summary>
        protected virtual void ModifyNoteContent(Stream sourceContent, Файл noteBody)
        {
            
        }

        /// <summary>
        /// Maps the counterparty's legal info into the participant block. Its INN goes into ИННЮЛ
        /// or ИННФЛ depending on the branch.
        /// </summary>
        private object GetPartyInfo(ILegalInfo abn)
        {
            // A LawType.Legal party gets the legal-entity block with INN, KPP and name; any other
            // law type gets the individual block with a personal name.
            return abn.PartyLawType == LawType.Legal
                       ? (object)
                         new СвУчастЭДОЮЛ
                         {
                             ИННЮЛ = abn.Inn,
                             КПП = abn.Kpp,
                             НаимОрг = abn.OrganizationName
                         }
                       : new СвУчастЭДОИП
                         {
                             ИННФЛ = abn.Inn,
                             ФИО = new ФИОТип
                                   {
                                       Имя = abn.FirstName,
                                       Фамилия = abn.LastName,
                                       Отчество = abn.MiddleName
                                   }
                         };
        }

        /// <summary>
        /// Same mapping for the own company, but the branch is chosen by TaxpayerType ==
        /// Organization rather than by LawType.
        /// </summary>
        private object GetConnectionInfo(IConnection connection)
        {
            return connection.Company.TaxpayerType == TaxpayerTypeEnum.Organization
                       ? (object)
                         new СвУчастЭДОЮЛ
                         {
                             // For an organization, the KPP comes from
                             // ConnectionHelper.GetKppWithCheck instead of being read directly
                             // from the company.
                             ИННЮЛ =
                                 connection.Company.InnString,
                             КПП =
                                 Utility.ConnectionHelper.GetKppWithCheck(connection),
                             НаимОрг = connection.Company.CompanyFullName
                         }
                       : new СвУчастЭДОИП
                         {
                             ИННФЛ =
                                 connection.Company.InnString,
                             ФИО = new ФИОТип
                                   {
                                       Имя =
                                           connection.Company.FirstName,
                                       Фамилия =
                                           connection.Company.LastName,
                                       Отчество = connection.Company.MiddleName
                                   }
                         };
        }
    }
}
