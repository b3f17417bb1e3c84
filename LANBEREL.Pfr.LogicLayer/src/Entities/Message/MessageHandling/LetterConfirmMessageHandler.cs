/*
 * Handles a confirmation that a letter was received. It first records the
 * LetterConfirmMessageAccepted status on the exchange through the injected status updater. It then
 * reads the ReceiveConfirm document from the incoming package, parses its receive time, converts
 * it to UTC and stores it as ReceiveDate on the exchange's Letter transaction. Because the status
 * call comes first, a package without the confirmation document throws only after that call has
 * been made. Every other dependency is passed straight to TypedMessageHandler.
 */
using System;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.StatusUpdater;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Transport;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Repository.DAL;
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Pfr.LogicLayer.Activities;

namespace LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling
{
    /// <summary>
    /// Квитанция о приеме сфомированного неофициального письма 
    /// </summary>
    internal class LetterConfirmMessageHandler : TypedMessageHandler
    {
        /// <summary>
        /// Assigned once in the constructor and used only by Handle to move the exchange to its new
        /// status.
        /// </summary>
        protected IStatusUpdater _statusUpdater;
        
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="exchange">Пакет</param>
        /// <param name="tran">Транзакция</param>
        /// <param name="package">Данные пакета</param>        
        /// <param name="dalFacade">Dal Facade</param>
        /// <param name="settings">Глобальные настройки</param>
        /// <param name="cryptoService">Сервис для работы с сертификатом </param>
        public LetterConfirmMessageHandler(
            IDocumentExchange exchange,
            ITransaction tran,
            Package package,
            IProcessingQueueItem queueItem,
            IPfrDalFacade context,
            IStatusUpdater statusUpdater,
            IPfrSettingsService settings, 
            ICryptoService cryptoService,
            IPfrUoWService uowService,
            IWcfFactory wcfFactory,
            IInfrastructureUoWService uowInfrastructureService,
            IUpdateLockRepository updateLockRepository,
            IPfrActivitiesSet activitiesSet)
            : base(exchange, tran, package, queueItem, context, settings, cryptoService, uowService, wcfFactory, uowInfrastructureService, updateLockRepository, activitiesSet)
        {
            _statusUpdater = statusUpdater;
        }


        #region Properties

        /// <summary>
        /// Версия пакета
        /// </summary>
        public override PackageVersion Version
        {
            // The handler always reports version 1.0, whatever package it is given.
            get { return PackageVersion.Ver_1_0; }
        }

        #endregion

        #region TypedMessageHandler Members
        protected override void Handle()
        {
            // The status is set before the receive date is read, so a failure in
            // UpdateLetterMessage happens after this call.
            _statusUpdater.UpdateDocumentExchangeStatus(Exchange, DocumentExchangeStatus.LetterConfirmMessageAccepted, QueueItem);
            UpdateLetterMessage();
        }
        #endregion

        private void UpdateLetterMessage()
        {
            // In a property assignment C# evaluates the left-hand object before the right side. So
            // the Letter transaction is looked up first, and only then is the confirmation file
            // read and parsed.
            Exchange.GetTransactionOfType(TransactionType.Letter, true).ReceiveDate = GetReceiveDateFromReceiveConfirm();
        }

        private DateTime GetReceiveDateFromReceiveConfirm()
        {
            // The confirmation must contain a ReceiveConfirmInformation file. Without it a
            // Repository.PFRException is thrown, naming that document type.
            var file = Package.FirstDocumentOfType(DocumentType.ReceiveConfirm);
            if (file == null)
            {
                throw new Repository.PFRException(string.Format(Text.ErrFileNotFound, DocumentType.ReceiveConfirm.FriendlyName()));
            }
            // Deserializes the package file into ReceiveConfirmInformationXml. The ReceiveDateTime
            // value is converted by ToPFRDateTime, then normalized by the base class's
            // GetUtcDateTime before it is stored.
            var xml = MiscUtil.PackageFileToXml<ReceiveConfirmInformationXml>(file);
            return GetUtcDateTime(MiscUtil.ToPFRDateTime(xml.ReceiveDateTime));
        }
    }
}
