/*
 * Processes a protocol package for a document exchange. It copies the protocol's send date and
 * readable attachment text into the current transaction. A successful protocol has its document
 * list compared with the documents sent in the Information transaction, and a mismatch adds
 * warnings. A failed protocol marks the transaction NegativeResult instead. In both cases the
 * exchange note is then renewed from the collected text, and the exchange is set to Confirmed. The
 * protocol XML is parsed on first use and cached in _protocol for the rest of the handling.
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
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling.Utility;
using LANBEREL.Pfr.LogicLayer.Entities.Transaction.MimeBuild;
using LANBEREL.Pfr.LogicLayer.Extensions;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.StatusUpdater;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Extensions;
using LANBEREL.Pfr.Repository.Helpers;
using LANBEREL.Pfr.Transport;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling {
  internal class ProtocolMessageHandler : TypedMessageHandler {

    protected readonly IStatusUpdater _statusUpdater;
    protected readonly ITransactionMimeBuilderFactory _mimeBuilderFactory;
    protected readonly IPackageFactory _packageFactory;
    protected readonly IEventAggregator _eventAggregator;

    public ProtocolMessageHandler(IDocumentExchange exchange, ITransaction tran, Package package, IProcessingQueueItem queueItem,
      IPfrDalFacade context, IStatusUpdater statusUpdater, IPfrSettingsService settings, ICryptoService cryptoService, ITransactionMimeBuilderFactory mimeBuilderFactory,
      IPfrUoWService uowService, IWcfFactory wcfFactory, IInfrastructureUoWService uowInfrastructureService, IUpdateLockRepository updateLockRepository, IPfrActivitiesSet activitiesSet,
      IPackageFactory packageFactory, IEventAggregator eventAggregator) : base(exchange, tran, package, queueItem, context, settings, cryptoService, uowService, wcfFactory, uowInfrastructureService, updateLockRepository, activitiesSet) {
      _statusUpdater = statusUpdater;
      _mimeBuilderFactory = mimeBuilderFactory;
      _packageFactory = packageFactory;
      _eventAggregator = eventAggregator;
    }

    public override PackageVersion Version {
      get { return PackageVersion.Ver_1_0; }
    }

    /// <summary>
    /// Parsed on first access and then reused. Throws if the package has no Protocol document.
    /// </summary>
    private ProtocolInformationXml Protocol {
      get {
        if (_protocol == null) {
          var protocol = Package.FirstDocumentOfType(DocumentType.Protocol);
          if (protocol == null) {
            throw new Repository.PFRException(string.Format(Text.ErrFileNotFound, DocumentType.Protocol.FriendlyName()));
          }
          _protocol = MiscUtil.PackageFileToXml<ProtocolInformationXml>(protocol);
        }
        return _protocol;
      }
    }
    private ProtocolInformationXml _protocol;

    protected override void Handle() {
      // The order matters: HandleResults fills Transaction.Content, which
      // ChangeDocumentExchangeStatus then writes into the exchange note.
      HandleResults();
      ChangeDocumentExchangeStatus();
    }

    private void VerifySendDocuments() {
      // Takes the abonent information documents of the exchange's first Information transaction as
      // (InPackageID, FileName) pairs, to compare against the protocol's Packs.
      var documentsInPack = Exchange.Transactions.FirstOrDefault(p => p.Type == TransactionType.Information).Documents.Where(
        p => p.ExchangeDocType.IsAbonentInformationDocument()
      ).Select(p => new DocumentInfo(p.InPackageID, p.FileName)).ToArray();

      var documentsInProtocol = Protocol.Confirm.Packs.Select(p => new DocumentInfo(p.DocumentID, p.FileName)).ToArray();
      var message = CompareDocumentInfoArrays(documentsInPack, documentsInProtocol);
      // A non-empty comparison result counts as a mismatch. Two warnings are added to the
      // transaction, and its accumulated Warning is copied to the exchange.
      if (!string.IsNullOrEmpty(message)) {
        Transaction.AddWarning(Text.ProtocolHasErrors);
        Transaction.AddWarning(message);
        Exchange.AddWarning(Transaction.Warning);
      }
    }

    private void ChangeDocumentExchangeStatus() {
      Exchange.RenewNote(Transaction.Content);
      _statusUpdater.UpdateDocumentExchangeStatus(Exchange, DocumentExchangeStatus.Confirmed, QueueItem);
    }

    private void HandleResults() {
      // The protocol's send date is converted with ToPFRDateTime and GetUtcDateTime before it is
      // stored.
      Transaction.SendDate = GetUtcDateTime(Protocol.SendDateTime.ToPFRDateTime());
      Transaction.Content = GetTextFromReceivedDocuments();
      if (Protocol.Success) {
        VerifySendDocuments(); //Сверка отправленных документов
      } else {
        _statusUpdater.UpdateTransactionStatus(Exchange, Transaction, TransactionStatus.NegativeResult);
      }
    }

    private string GetTextFromReceivedDocuments() {
      StringBuilder body = new StringBuilder();

      foreach (var item in Package.DocumentsOfType(DocumentType.ProtocolAttachment)) {
        // Only Plain1251 and WordDoc attachments are decoded, each with the encoding for its
        // content type. Other ProtocolAttachment types are skipped.
        if (item.ContentType == ContentType.Plain1251 || item.ContentType == ContentType.WordDoc) {
          var encoding = DocumentTypeClass.GetContentEncoding(item.ContentType);
          body.Append(Environment.NewLine);
          var content = encoding.GetString(item.Content);
          body.Append(content.ToDefaultLineTerminators());
        }
      }

      var result = "";
      // The ProtocolInformation heading is prepended only when some text was collected. Otherwise
      // the result is an empty string, and the exchange note is renewed with it.
      if (body.Length > 0) {
        body.Insert(0, Text.ProtocolInformation);
        result = body.ToString();
      }
      return result;
    }

    protected override bool HasReply {
      get { return true; }
    }

    /// <summary>
    /// The KPP is obtained by publishing RequestKppEvent and reading Kpp back from the same
    /// argument. It is whatever a subscriber set during Publish and otherwise stays as the argument
    /// was constructed.
    /// </summary>
    private string GetKpp(ICompany company) {
      var requestEventArg = new RequestKppEventArg(company);
      _eventAggregator.GetEvent<RequestKppEvent>().Publish(requestEventArg);
      return requestEventArg.Kpp;
    }

  }
}
