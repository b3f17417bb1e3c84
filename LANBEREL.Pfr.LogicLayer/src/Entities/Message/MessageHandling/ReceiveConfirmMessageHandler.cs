/*
 * Processes a receipt confirmation for a sent information message. It compares the documents
 * listed in the confirmation with the abonent information documents of the exchange's Information
 * transaction and adds warnings on a mismatch. It then sets the exchange status to Delivered and
 * stores the confirmation's receive date, converted to UTC, on the Information transaction. All
 * steps read the confirmation through the cached ReciveConfirm property, so the XML is parsed
 * once.
 */
using System;
using System.Linq;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling.Utility;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.StatusUpdater;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Extensions;
using LANBEREL.Pfr.Transport;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling {
  internal class ReceiveConfirmMessageHandler : TypedMessageHandler {
    protected IStatusUpdater _statusUpdater;

    public ReceiveConfirmMessageHandler(IDocumentExchange exchange, ITransaction tran, Package package, IProcessingQueueItem queueItem, IPfrDalFacade context,
      IStatusUpdater statusUpdater, IPfrSettingsService settings, ICryptoService cryptoService,
      IPfrUoWService uowService, IWcfFactory wcfFactory, IInfrastructureUoWService uowInfrastructureService, IUpdateLockRepository updateLockRepository, IPfrActivitiesSet activitiesSet)
      : base(exchange, tran, package, queueItem, context, settings, cryptoService, uowService, wcfFactory, uowInfrastructureService, updateLockRepository, activitiesSet) {
      _statusUpdater = statusUpdater;
    }

    /// <summary>
    /// Parsed once and cached; throws if the package has no receipt confirmation document.
    /// </summary>
    private ReceiveConfirmInformationXml ReciveConfirm {
      get {
        if (_reciveConfirm == null) {
          var receiveConfirm = Package.FirstDocumentOfType(DocumentType.ReceiveConfirm);
          if (receiveConfirm == null) {
            throw new Repository.PFRException(string.Format(Text.ErrFileNotFound, DocumentType.ReceiveConfirm.FriendlyName()));
          }
          _reciveConfirm = MiscUtil.PackageFileToXml<ReceiveConfirmInformationXml>(receiveConfirm);
        }
        return _reciveConfirm;
      }
    }
    private ReceiveConfirmInformationXml _reciveConfirm;

    public override PackageVersion Version {
      get { return PackageVersion.Ver_1_0; }
    }

    /// <summary>
    /// VerifySendDocuments is the first to read ReciveConfirm. A package without a receipt
    /// confirmation therefore throws before any status change or date update.
    /// </summary>
    protected override void Handle() {
      VerifySendDocuments();
      ChangeDocumentExchangeStatus();
      UpdateInformationMessage();
    }

    private void VerifySendDocuments() {
      // Uses the exchange's first Information transaction, taking its abonent information
      // documents as (InPackageID, FileName) pairs.
      var documentsInPack = Exchange.Transactions.FirstOrDefault(p => p.Type == TransactionType.Information).Documents.Where(
        p => p.ExchangeDocType.IsAbonentInformationDocument()
      ).Select(p => new DocumentInfo(p.InPackageID, p.FileName)).ToArray();

      var documentsInProtocol = ReciveConfirm.Packs.Select(p => new DocumentInfo(p.DocumentID, p.FileName)).ToArray();
      var message = CompareDocumentInfoArrays(documentsInPack, documentsInProtocol);
      // A non-empty comparison result is a mismatch. The warnings go to the transaction first,
      // then its accumulated Warning is passed to the exchange.
      if (!string.IsNullOrEmpty(message)) {
        Transaction.AddWarning(Text.ReceiveConfirmHasErrors);
        Transaction.AddWarning(message);
        Exchange.TryAddWarning(Transaction.Warning);
      }
    }

    private void UpdateInformationMessage() {
      // The receive date is written to the Information transaction, not to the confirmation
      // transaction being handled.
      Exchange.GetTransactionOfType(TransactionType.Information, true).ReceiveDate = GetUtcDateTime(ReciveConfirm.ReceiveDateTime.ToPFRDateTime());
    }

    private void ChangeDocumentExchangeStatus() {
      _statusUpdater.UpdateDocumentExchangeStatus(Exchange, DocumentExchangeStatus.Delivered, QueueItem);
    }
  }
}
