/*
 * Handles the server's confirmation that a package was received. The confirmation document is read
 * from the package once, on first use; its date becomes the transaction's send date. The packet
 * signature it carries is checked against the zipped content of the exchange's first transaction
 * and against the provider certificate thumbprint from settings. Any resulting message becomes the
 * transaction's warning; the exchange warning is then updated, and the exchange gets its final
 * status only if the status updater reports no remaining transactions.
 */
using System;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Builders;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.StatusUpdater;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Transport;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Resources.Pfr;
using LANBEREL.Pfr.LogicLayer.DocumentExchange.Configuration;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.UnitOfWork;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Pfr.LogicLayer.Enums;

namespace LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling
{
    /// <summary>
    /// Подтверждение получения пакета на сервере
    /// </summary>
    class ServerConfirmMessageHandler : TypedMessageHandler
    {
        /// <summary>
        /// Конфигурация документооборотов
        /// </summary>
        protected IExchangeConfiguration _exchangeConfig;

        /// <summary>
        /// Сервис для обновления состояния
        /// </summary>
        protected IStatusUpdater _statusUpdater;

        /// <summary>
        /// Версия пакета обновлений
        /// </summary>
        protected PackageVersion _version;

        /// <summary>
        /// Подтверждение
        /// </summary>
        protected ServerConfirmXml _confirm;

        public ServerConfirmMessageHandler(IDocumentExchange exchange, ITransaction tran,
            Package package, IProcessingQueueItem queueItem, IPfrDalFacade context, 
            PackageVersion version, 
            IStatusUpdater statusUpdater, IExchangeConfiguration exchangeConfig, IPfrSettingsService settings,
            ICryptoService cryptoService, IPfrUoWService uowService,  IWcfFactory wcfFactory,
            IInfrastructureUoWService uowInfrastructureService, IUpdateLockRepository updateLockRepository,
            IPfrActivitiesSet activitiesSet)
            : base(exchange, tran, package, queueItem, context, settings, cryptoService,
            uowService, wcfFactory, uowInfrastructureService, updateLockRepository, activitiesSet)
        {
            _version = version;
            _statusUpdater = statusUpdater;
            _exchangeConfig = exchangeConfig;
        }

        /// <summary>
        /// Версия пакета обновления
        /// </summary>
        public override PackageVersion Version 
        { 
            get
            {
                return _version;
            }
        }

        /// <summary>
        /// Parsed from the package's Confirm document on first access and then reused from
        /// _confirm.
        /// </summary>
        private ServerConfirmXml Confirm
        {
            get
            {
                if (_confirm == null)
                {
                    PackageFile pfile = Package.FirstDocumentOfType(DocumentType.Confirm);
                    _confirm = pfile.PackageFileToXml<ServerConfirmXml>();
                }
                return _confirm;
            }
        }

        /// <summary>
        /// Обрабатывает транзакцию
        /// </summary>
        protected override void Handle()
        {
            // The transaction's send date and warning are set first, and the exchange is updated
            // only after that.
            Transaction.SendDate = GetConfimDate();
            Transaction.Warning = VerifyPacketSignature();

            UpdateDocumentExchangeWarning();
            UpdateDocumentExchangeStatus();
        }

        /// <summary>
        /// Получает валидную дату подтверждения
        /// </summary>
        private DateTime GetConfimDate()
        {
            // The confirmation's date text is converted to a PFR date-time and then to UTC by the
            // base class.
            return GetUtcDateTime(MiscUtil.ToPFRDateTime(Confirm.Date));
        }

        /// <summary>
        /// Производит обновление состояния документооборота
        /// </summary>
        private void UpdateDocumentExchangeStatus()
        {
            // While the status updater reports remaining transactions, the exchange status is left
            // unchanged.
            if (_statusUpdater.HasRemainTransactions(Exchange, Transaction))
                return;

            var newStatus = DocumentExchangeStatus.Done;
            // A technological-error transaction decides on its own: in Error it gives Stopped,
            // otherwise Done. Without one, any FlkError transaction gives ServerError, and none
            // gives Done.
            ITransaction tran = Exchange.GetLastTransactionOfType(TransactionType.TechnologicalError, false);
            if (tran == null)
            {
                newStatus = Exchange.GetTransactionOfType(TransactionType.FlkError, false) == null
                    ? DocumentExchangeStatus.Done
                    : DocumentExchangeStatus.ServerError;
            }
            else
            {
                newStatus = tran.Status == TransactionStatus.Error
                    ? DocumentExchangeStatus.Stopped
                    : DocumentExchangeStatus.Done;
            }

            _statusUpdater.UpdateDocumentExchangeStatus(Exchange, newStatus, QueueItem);
        }

        /// <summary>
        /// Проверяет подпись пакета из подтверждения сервера
        /// </summary>
        private string VerifyPacketSignature()
        {
            System.Security.Cryptography.X509Certificates.X509Certificate2 cert = null;
            string res = null;
            // The signature is verified against the zip content of the exchange's transaction of
            // the first type the configuration lists for this exchange.
            TransactionType type = _exchangeConfig.FirstTransactionType(Exchange);
            var tran = Exchange.GetTransactionOfType(type, true);
            // The confirmation carries the packet signature base64-encoded.
            byte[] signature = System.Convert.FromBase64String(Confirm.PacketSignature);
            var b = SignatureFile.VerifySign(_cryptoService, tran.ZipContent.ReadAllBytes(), signature, "подпись пакета",
                ref cert,
                out res);
            // Even a valid signature is rejected when its certificate thumbprint differs from the
            // configured provider thumbprint. The comparison ignores case.
            string thumbprint = _settings.GetSetting<string>("pfr:PfrCertificateThumbprint");
            if (b && !cert.Thumbprint.Equals(thumbprint, StringComparison.CurrentCultureIgnoreCase))
            {
                res = @"cертификат подписи пакета не соответствует сертификату провайдера.";
            }
            // A non-empty message is prefixed with the transaction type's friendly name and the
            // name of the check. Null or empty means the transaction gets no warning.
            if (!res.IsNullEmpty())
                res = String.Format("{0} ({1}): {2}", Transaction.Type.FriendlyName(),
                        "проверка подписи пакета", res);
            return res;
        }
    }
}
