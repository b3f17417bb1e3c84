/*
 * Handle runs two steps in order. HandleResults stamps the send date, gathers error text into
 * Transaction.Content, renames attachments, and then either compares sent with confirmed documents
 * or marks the transaction NotCompletlyConfirmed. ChangeDocumentExchangeStatus then writes that
 * Content into the exchange note and sets the exchange status. Every step reads the parsed
 * protocol through the cached Protocol property, so a package without a protocol document throws
 * on its first access in HandleResults. Comparison results become transaction warnings that are
 * copied onto the exchange.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling.Utility;
using LANBEREL.Pfr.LogicLayer.Entities.Transaction.MimeBuild;
using LANBEREL.Pfr.LogicLayer.Extensions;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.StatusUpdater;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Extensions;
using LANBEREL.Pfr.Repository.Helpers;
using LANBEREL.Pfr.Transport;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling
{
    /// <summary>
    /// Handles an incoming version 1.2 protocol: records send date and error text, renames
    /// attachments, checks confirmed against sent documents on success, and sets the
    /// exchange status to Confirmed on success or Error otherwise.
    /// </summary>
    internal class ProtocolMessageHandler_1_2 : TypedMessageHandler
    {
        #region Variables

        protected readonly IStatusUpdater _statusUpdater;
        protected readonly ITransactionMimeBuilderFactory _mimeBuilderFactory;
        protected readonly IPackageFactory _packageFactory;
        protected readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Cache behind Protocol; null until first access.
        /// </summary>
        private ProtocolInformationXml_1_2 _protocol;

        #endregion //Variables

        #region Ctor

        public ProtocolMessageHandler_1_2(IDocumentExchange exchange, ITransaction tran, Package package, IProcessingQueueItem queueItem, IPfrDalFacade context, IStatusUpdater statusUpdater, IPfrSettingsService settings, ICryptoService cryptoService, ITransactionMimeBuilderFactory mimeBuilderFactory, IPfrUoWService uowService, IWcfFactory wcfFactory, IInfrastructureUoWService uowInfrastructureService, IUpdateLockRepository updateLockRepository, Activities.IPfrActivitiesSet activitiesSet, IPackageFactory packageFactory, IEventAggregator eventAggregator)
            : base(exchange, tran, package, queueItem, context, settings, cryptoService, uowService, wcfFactory, uowInfrastructureService, updateLockRepository, activitiesSet)
        {
            _statusUpdater = statusUpdater;
            _mimeBuilderFactory = mimeBuilderFactory;
            _packageFactory = packageFactory;
            _eventAggregator = eventAggregator;
        }
        #endregion //Ctor

        #region Properties

        /// <summary>
        /// Протокол версии 1.2
        /// </summary>
        private ProtocolInformationXml_1_2 Protocol
        {
            get
            {
                // Parsed once per handler instance; later reads return the cached object.
                if (_protocol == null)
                {
                    var protocolFile = Package.FirstDocumentOfType(DocumentType.Protocol);

                    if (protocolFile == null)
                        throw new Repository.PFRException(String.Format(Text.ErrFileNotFound, DocumentType.Protocol.FriendlyName()));
                    _protocol = protocolFile.PackageFileToXml<ProtocolInformationXml_1_2>();
                }
                return _protocol;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Версия пакета
        /// </summary> 
        public override PackageVersion Version
        {
            get
            {
                return PackageVersion.Ver_1_2;
            }
        }
        #endregion


        #region MessageHandler members

        protected override void Handle()
        {
            // The order matters: HandleResults sets Transaction.Content, which
            // ChangeDocumentExchangeStatus copies into the exchange note.
            HandleResults();
            ChangeDocumentExchangeStatus();
        }

        private void VerifySendDocuments()
        {
            // The sent package is the exchange's first TransferData transaction; both comparisons
            // read its Documents directly.
            var packetMessage = Exchange.Transactions.FirstOrDefault(p => p.Type == TransactionType.TransferData);

            // Each comparison result is added under the ProtocolHasErrors heading, and the
            // accumulated transaction warning is then copied onto the exchange.
            AddTextToMessageWarning(ComparePacks(packetMessage), Text.ProtocolHasErrors, true);
            AddTextToMessageWarning(CompareAttaches(packetMessage), Text.ProtocolHasErrors, true);
            Exchange.AddWarning(Transaction.Warning);
        }

        private string ComparePacks(ITransaction packetMessage)
        {
            // Sent side: only documents whose type counts as abonent information, keyed by
            // InPackageID and file name.
            var sentDocumentsInfo =
                packetMessage.Documents
                            .Where(p => p.ExchangeDocType.IsAbonentInformationDocument())
                            .Select(p=>new DocumentInfo(p.InPackageID, p.FileName))
                            .ToArray();

            
            // Confirmed side: the packs listed in the protocol's Confirm section, keyed by
            // DocumentID and file name.
            var confirmedDocumentsInfo = Protocol.Confirm.Packs.Select(p=>new DocumentInfo(p.DocumentID, p.FileName))
                                                .ToArray();

            return CompareDocumentInfoArrays(sentDocumentsInfo, confirmedDocumentsInfo);
        }

        private string CompareAttaches(ITransaction packetMessage)
        {
            var confirmedAttachesDescriptions = Protocol.Confirm.AttachmentDescriptions;
            DocumentInfo[] confirmedAttachIDs;

            // A null or empty confirmed list is compared as an empty array, so any sent attachment
            // description has no counterpart.
            if (confirmedAttachesDescriptions == null || confirmedAttachesDescriptions.Count == 0)
            {
                confirmedAttachIDs = new DocumentInfo[0];
            }
            else
            {
                confirmedAttachIDs = confirmedAttachesDescriptions.Select(p=>new DocumentInfo(p.DocumentID, p.FileName))
                                                                    .ToArray();
            }

            // Sent attachments are identified by the Description document type in the sent
            // transaction.
            var sentAttachesDescriptions =
                packetMessage.Documents
                            .Where(p => p.ExchangeDocType == DocumentType.Description)
                            .Select(p=>new DocumentInfo(p.InPackageID, p.FileName))
                            .ToArray();

            return CompareDocumentInfoArrays(sentAttachesDescriptions, confirmedAttachIDs);
        }

        private void ChangeDocumentExchangeStatus()
        {
            // The note receives the error text gathered by HandleResults, which is an empty string
            // when the protocol carried no readable error descriptions.
            Exchange.RenewNote(Transaction.Content);

            // The status passed is Confirmed for a successful protocol and Error otherwise.
            _statusUpdater.UpdateDocumentExchangeStatus(Exchange, Protocol.Success ? DocumentExchangeStatus.Confirmed : DocumentExchangeStatus.Error, QueueItem);
        }

        private void UpdateProtocolAttachesNames()
        {
            // A protocol without attachment descriptions leaves all file names unchanged.
            if (Protocol.AttachmentDescriptions == null || Protocol.AttachmentDescriptions.Count == 0)
                return;

            foreach (var protocolAttach in Protocol.AttachmentDescriptions)
            {
                // Matching is by InPackageID equal to DocumentID; protocol entries without a
                // transaction document are ignored.
                var trAttach = Transaction.Documents.FirstOrDefault(p => p.InPackageID == protocolAttach.DocumentID);
                if (trAttach != null)
                {
                    trAttach.FileName = protocolAttach.FileName;
                }
            }
        }



        private string GetTextFromReceivedDocuments()
        {
            var strBuilder=new StringBuilder();
            // Only ErrorDescription documents in Plain1251 or Html content types are read; each is
            // decoded with its type's encoding and normalised to default line terminators.
            foreach (var doc in Package.DocumentsOfType(DocumentType.ErrorDescription))
            {
                if (doc.ContentType == ContentType.Plain1251 || doc.ContentType == ContentType.Html)
                {
                    var encoding = doc.ContentType.GetContentEncoding();
                    strBuilder.Append(Environment.NewLine);
                    var body = encoding.GetString(doc.Content);
                    strBuilder.Append(body.ToDefaultLineTerminators());
                }
            }

            // With two readable bodies "A" and "B", the result is ProtocolInformation, newline,
            // "A", newline, "B"; with none it stays empty and gets no heading.
            var result="";
            if(strBuilder.Length>0)
            {
                strBuilder.Insert(0, Text.ProtocolInformation);
                result = strBuilder.ToString();
            }

            return result;
        }

        private void HandleResults()
        {
            // The protocol's send time is parsed from its own date format and converted to UTC
            // before being stored.
            Transaction.SendDate = GetUtcDateTime(Protocol.SendDateTime.ToPFRDateTime());
            Transaction.Content = GetTextFromReceivedDocuments();
            UpdateProtocolAttachesNames();

            // A successful protocol leaves the transaction status unchanged here and only checks
            // documents; a failed one sets NotCompletlyConfirmed.
            if (Protocol.Success)
            {
                VerifySendDocuments();
                return;
            }

            _statusUpdater.UpdateTransactionStatus(Exchange, Transaction, TransactionStatus.NotCompletlyConfirmed);
        }

        protected override bool HasReply
        {
            get { return true; }
        }

        /// <summary>
        /// Arg.Kpp is read right after Publish, so a value is returned only if a subscriber sets it
        /// during the Publish call.
        /// </summary>
        private string GetKpp(ICompany company)
        {
            var arg = new RequestKppEventArg(company);
            _eventAggregator.GetEvent<RequestKppEvent>().Publish(arg);

            return arg.Kpp;
        }
        #endregion //MessageHandler members
    }

}
