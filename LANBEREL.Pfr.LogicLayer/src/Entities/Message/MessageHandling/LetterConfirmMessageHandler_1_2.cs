/*
 * Handles a version 1.2 letter receipt confirmation. It marks the document exchange as
 * LetterConfirmed through the status updater, then writes the receipt date from the package's
 * receipt confirmation onto the exchange's Letter transaction. The status update runs before the
 * confirmation is read, so a package without that document throws only after the status call has
 * been made.
 */
using System;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer.Entities.Transaction;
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
  using LANBEREL.Pfr.LogicLayer.Activities;

  /// <summary>
  /// Reports Ver_1_2 as its Version, while the other handlers here report Ver_1_0. Everything else
  /// it uses (Exchange, Package, QueueItem, GetUtcDateTime) comes from TypedMessageHandler.
  /// </summary>
  internal class LetterConfirmMessageHandler_1_2 : TypedMessageHandler {
    protected IStatusUpdater _statusUpdater;

    public LetterConfirmMessageHandler_1_2(IDocumentExchange exchange, ITransaction tran, Package package,
      IProcessingQueueItem queueItem, IPfrDalFacade context, IStatusUpdater statusUpdater,
      IPfrSettingsService settings, ICryptoService cryptoService, IPfrUoWService uowService, IWcfFactory wcfFactory, IInfrastructureUoWService uowInfrastructureService, IUpdateLockRepository updateLockRepository, IPfrActivitiesSet activitiesSet)
      : base(exchange, tran, package, queueItem, context, settings, cryptoService, uowService, wcfFactory, uowInfrastructureService, updateLockRepository, activitiesSet) {
      _statusUpdater = statusUpdater;
    }

    public override PackageVersion Version {
      get { return PackageVersion.Ver_1_2; }
    }

    protected override void Handle() {
      // The exchange status is set first, and the letter's receive date is filled in afterwards.
      _statusUpdater.UpdateDocumentExchangeStatus(Exchange, DocumentExchangeStatus.LetterConfirmed, QueueItem);
      UpdateLetterMessage();
    }

    private void UpdateLetterMessage() {
      // The date is stored on the exchange's Letter transaction, not on the confirmation
      // transaction being handled.
      Exchange.GetTransactionOfType(TransactionType.Letter, true).ReceiveDate = GetReceiveDateFromReceiveConfirm();
    }

    /// <summary>
    /// Reads the receipt date from the receipt confirmation using the 1.2 layout and converts it to
    /// UTC; throws if that document is missing.
    /// </summary>
    private DateTime GetReceiveDateFromReceiveConfirm() {
      var receiveConfirm = Package.FirstDocumentOfType(DocumentType.ReceiveConfirm);
      if (receiveConfirm == null) {
        throw new Repository.PFRException(string.Format(Text.ErrFileNotFound, DocumentType.ReceiveConfirm.FriendlyName()));
      }
      // The file is deserialized with the 1.2 confirmation schema, and its ReceiveDate goes
      // through ToPFRDateTime and then GetUtcDateTime.
      var confirmInfo = MiscUtil.PackageFileToXml<LetterReceiveConfirmXml_1_2>(receiveConfirm);
      return GetUtcDateTime(confirmInfo.ReceiveDate.ToPFRDateTime());
    }
  }
}
