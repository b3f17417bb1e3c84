/*
 * Builds a group document exchange from a cover letter. It first asks the EDO server whether the
 * company still has paid packages. Then, inside one new unit-of-work scope, it creates separate
 * exchanges for the letter, for each invoice-type attachment and, in some cases, for each trade
 * document, all sharing one generated group identifier. Each exchange is signed and packed through
 * SignAndPackExchange and then saved. Any halted step sets IsHalted and returns before the scope
 * is committed, and reporting counters are updated only after a full run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Builders;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Edo.DAL.Entities;

using LANBEREL.Edo.LogicLayer.Document;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.ReportingStatistic;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Repository;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Edo;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.UnitOfWork;
using TORDALOR.Utility.Misc;
using LANBEREL.InfoServiceProxy.EDOServiceReference;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Edo.LogicLayer.Utility;

namespace LANBEREL.Edo.LogicLayer.Exchange
{
    /// <summary>
    /// Создание группового документооборота
    /// </summary>
    internal class CreateGroupExchangeActivity : Activity
    {
        #region Fields
        /// <summary>
        /// Фабрика документооборотов
        /// </summary>
        private readonly IDocExFactory _exchangesFactory;

        ///<summary>ДС ДАЛ [создание документооборотов]</summary>
        private readonly IEdoDalFacade _dalFacade;

        /// <summary>
        /// Сервис <see cref="IEdoUoWService"/>
        /// </summary>
        private readonly IEdoUoWService _uowService;

        /// <summary>
        /// Репозиторий статистических счетчиков
        /// </summary>
        private readonly IEdoReportingStatisticRepository _reportingStatistic;

        /// <summary>
        /// Сервис для работы с исполнителями
        /// </summary>
        private readonly ICounterAgentWcfService _contractorsService;

        /// <summary>
        /// Функция создания активности подписи
        /// </summary>
        private readonly Func<IDocumentExchange, X509Certificate2, IActivity> _getSignActivity;

        /// <summary>
        /// Функция создания активности записывания сообщений
        /// </summary>
        private readonly Func<IDocumentExchange, bool, IActivity> _getCreateMessageActivity;

        /// <summary>
        /// Функция создания активности копирования документов
        /// </summary>
        private readonly Func<IEnumerable<IDocument>, ICopyDocumentsActivity> _getCopyActivity;

        /// <summary>
        /// Основной документ, используемый для создания группового документооборота
        /// </summary>
        private IDocument _mainDocument;

        /// <summary>
        /// Признак внутреннего исполнителя
        /// </summary>
        private bool _isInnerContractor;

        /// <summary>
        /// Creates the EDO service proxy used only for the paid-package check in InnerRun.
        /// </summary>
        private readonly IWcfFactory _wcfFactory;

        /// <summary>
        /// Supplies the main and alternative EDO server host and port for the proxy.
        /// </summary>
        private readonly IEdoSettingsService _settings;

        /// <summary>
        /// Logs the full message of a failed package check before it is rethrown.
        /// </summary>
        private readonly ILoggerFacade _logger;
        #endregion

        /// <summary>
        /// Создает новый экземпляр класса <see cref="CreateGroupExchangeActivity"/>
        /// </summary>
        public CreateGroupExchangeActivity(IDocument mainDocument,
                                           IDocExFactory exchangesFactory,
                                           IEdoDalFacade dalFacade,
                                           IEdoUoWService uowService,
                                           IEdoReportingStatisticRepository reportingStatistic,
                                           ICounterAgentWcfService contractorsService,
                                           IWcfFactory wcfFactory,
                                         IEdoSettingsService settings,
                                         ILoggerFacade logger,
                                           Func<IDocumentExchange, X509Certificate2, IActivity> getSignActivity,
                                           Func<IDocumentExchange, bool, IActivity> getCreateMessageActivity,
                                           Func<IEnumerable<IDocument>, ICopyDocumentsActivity> getCopyActivity)
        {
            // The main document is replaced later by its reloaded instance inside the unit-of-work
            // scope, so it is not readonly.
            _mainDocument = mainDocument;
            _exchangesFactory = exchangesFactory;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _reportingStatistic = reportingStatistic;
            _contractorsService = contractorsService;
            _wcfFactory = wcfFactory;
            _settings = settings;
            _logger = logger;
            _getSignActivity = getSignActivity;
            _getCreateMessageActivity = getCreateMessageActivity;
            _getCopyActivity = getCopyActivity;

        }

        /// <summary>
        /// Внутренняя реализация запуска активности
        /// </summary>
        /// <param name="progress">Прогресс выполнения активности</param>
        protected override void InnerRun(IProgressReport progress)
        {
            progress.ReportProgress(Text.CreateExchangeActivity_Start);
            // Only letter-type documents can start a group exchange; any other type reports an
            // error through progress and stops before the server is contacted.
            if (Repository.Constants.LetterDocTypes.Contains(_mainDocument.Type) == false)
            {
                progress.ReportError(new Exception(Text.ErrCreateGroupDocumentExchange));
                return;
            }

            //проверяем сколько осталось пакетов и можно ли вообще создавать групповой объект - если их осталось нет, то нельзя!
            try
            {
                using (var wcfHelper = _wcfFactory.CreateEDOServiceProxy(_settings.EDOServerHost, _settings.EDOServerPort, _settings.EDOServerAlternativeHost, _settings.EDOServerAlternativePort))
                {
                    var paInfo = wcfHelper.Proxy.GetAbonentEdoPackagesInfo(_mainDocument.Connection.AbonentIdentifier);
                    // The two exceptions thrown inside this try are caught by the catch below, so
                    // every failure, including a null reply or an exhausted balance, surfaces as
                    // the same wrapped exception.
                    if (paInfo == null)
                        throw new Exception("Сервер не вернул информацию о пакетах компании");

                    //количество - проверка
                    if ((paInfo.CountPaidPackages - paInfo.CountSendedPackages) <= 0)
                        throw new Exception("У компании закончились оплаченные пакеты, отправка невозможна!");

                }
            }
            catch (Exception ex)
            {
                // The log gets the full message, while the rethrown exception carries only
                // ex.Message, so the caller sees one consistent text.
                _logger.Log(string.Format("Ошибка получения оплаченных пакетов ЭДО: {0}", ex.FullMessage()), category: Category.Exception, priority: Priority.Medium);
                throw new Exception(string.Format("Не удалось получить информацию об оплаченных пакетах, отправка невозможна ({0})", ex.Message));
            }


            // Declared outside the scope so the counter loop after commit can use it; it stays 0
            // if nothing is loaded.
            int sectionCount = 0;
            //Создание документооборота для сопроводительного письма и его вложений.
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                // Reloads the document inside the new scope so its attachments and connection are
                // read within this transaction.
                _mainDocument = _dalFacade.Repositories.DocumentRepository.Reload(_mainDocument);
                // Counted before CreateLetterExchange deletes attachments, so it is the original
                // number of sections, for example 3 for a letter with two invoices and one act.
                sectionCount = _mainDocument.Attachments.Count();
                // Invoice-type attachments are those that get their own exchanges: seller invoices
                // plus the INVOICE and FACTURAPG types.
                var notLetterAttachments = _mainDocument.Attachments
                    .Where(a => DocumentHelper.IsSellerInvoice(a.Type) || a.Type == DocumentType.INVOICE || a.Type == DocumentType.FACTURAPG).ToArray();

                var torgAttachments = _mainDocument.Attachments
                    .Where(a => Repository.Constants.TorgDocumentsTypes.Contains(a.Type)).ToArray();

                // One group identifier is shared by every exchange created in this run.
                var groupId = Guid.NewGuid().ToString();
                // Inner contractors change both the branch taken below and the flag passed to the
                // message activity in SignAndPackExchange.
                _isInnerContractor = _contractorsService.IsInnerContractor(_mainDocument.AssociateContractingParty);

                // Each attachment is queried again by identifier as a standalone document, so
                // these instances stay independent of the attachment list that
                // CreateLetterExchange edits.
                ICollection<IDocument> attachmentsCoples = new List<IDocument>();
                foreach (var att in notLetterAttachments)
                {
                    attachmentsCoples.Add(_dalFacade.Repositories.DocumentRepository.Query(new EdoDocumentQueryParam() { Identifier = att.Identifier }).First());
                }

                // A separate letter exchange is made for inner contractors, for letters with no
                // invoice attachments, or when any attachment is CDDA. Otherwise no letter
                // exchange is made, and the invoices below use the queried originals instead of
                // copies.
                if (_isInnerContractor || !notLetterAttachments.Any() || _mainDocument.Attachments.Any(t => t.Type == DocumentType.CDDA))
                {
                    //Письмо поодиночке
                    if (CreateLetterExchange(notLetterAttachments, progress, groupId) == false)
                    {
                        // Returning here skips scope.Commit, so nothing created in this scope is
                        // committed.
                        IsHalted = true;
                        return;
                    }

                    //Созданет копий вложений. Создаем копии для того, чтобы
                    //на каждое письмо пришелся свой счет фактура (пакет)
                    var copyAct = _getCopyActivity(attachmentsCoples);
                    // The copy activity runs only after the letter exchange is built, and its
                    // clones replace the queried documents for the invoice loop.
                    copyAct.Run(progress);
                    if (copyAct.IsHalted)
                    {
                        IsHalted = true;
                        return;
                    }
                    // From here on, the invoice loop works on the cloned documents.
                    attachmentsCoples = copyAct.ClonedDocuments.ToList();
                }

                //СчетФактура поодиночке
                for (var i = 0; i < attachmentsCoples.Count; i++)
                {
                    // The position is 1-based, so with two invoices the messages read 1 of 2 and
                    // then 2 of 2.
                    progress.ReportProgress(string.Format("Формирование документооборота счетов-фактур {0} из {1}...", i + 1, attachmentsCoples.Count));
                    // ElementAt on a List is indexed access; a failure at any position halts the
                    // whole run, and exchanges made earlier stay uncommitted.
                    if (CreateCommercialInvoiceExchange(attachmentsCoples.ElementAt(i), progress, groupId) == false)
                    {
                        IsHalted = true;
                        return;
                    }
                    //принудительная попытка освобождения памяти между итерациями
                    GC.Collect();
                }
                
                // Trade documents get their own exchanges only for inner contractors or letters
                // without invoice attachments. The CDDA case used for the letter branch is not
                // part of this test.
                if (_isInnerContractor || !notLetterAttachments.Any())
                {
                    //Создание документооборота для торговых документов и их вложений.
                    ICollection<IDocument> attachmentsTC = new List<IDocument>();
                    foreach (var at in torgAttachments)
                    {
                        // As with invoices, each trade document is queried by identifier and then
                        // cloned before its exchange is built.
                        attachmentsTC.Add(_dalFacade.Repositories.DocumentRepository.Query(new EdoDocumentQueryParam() { Identifier = at.Identifier }).First());
                    }
                    var copyAtc = _getCopyActivity(attachmentsTC);
                    copyAtc.Run(progress);
                    if (copyAtc.IsHalted)
                    {
                        IsHalted = true;
                        return;
                    }

                    // The trade exchanges are created from the clones, not from the queried
                    // documents.
                    attachmentsTC = copyAtc.ClonedDocuments.ToList();

                    for (var i = 0; i < attachmentsTC.Count; i++)
                    {
                        progress.ReportProgress(string.Format("Формирование документооборота торговых документов {0} из {1}...", i + 1, attachmentsTC.Count));
                        // Same halt rule as the invoice loop: the first failed exchange stops the
                        // run before Commit.
                        if (CreateTorgExchange(attachmentsTC.ElementAt(i), progress, groupId) == false)
                        {
                            IsHalted = true;
                            return;
                        }
                        //принудительная попытка освобождения памяти между итерациями
                        GC.Collect();
                    }
                }
                
                // Commit is reached only when the letter, invoice and trade steps all succeed.
                scope.Commit();
            }

            //обновление счетчиков репорта
            for (var i = 0; i < sectionCount; i++)
            {
               // Runs once per original attachment: with 3 sections, Processing goes up by 3 and
               // Dirty goes down by 3.
               _reportingStatistic.IncrementCounter(_mainDocument.Connection.Company, CounterType.Processing);
               _reportingStatistic.DecrementCounter(_mainDocument.Connection.Company, CounterType.Dirty);
            }

            progress.ReportProgress(Text.CreateExchangeActivity_End);
        }

        /// <summary>
        /// Создание документооборота сопроводительного письма и вложений
        /// </summary>
        /// <param name="notLetterAttachments">Вложение, которые не являются сопроводительным письмом</param>
        /// <param name="progress">Прогресс выполнения операции</param>
        /// <param name="groupId">Идентификатор группового объекта</param>
        private bool CreateLetterExchange(IEnumerable<IAttachment> notLetterAttachments, IProgressReport progress, string groupId)
        {
            // Removes the invoice-type attachments from the main document, so the letter exchange
            // carries only the remaining attachments. Those invoices are sent through their own
            // exchanges instead.
            foreach (var atc in notLetterAttachments)
            {
                _mainDocument.DeleteAttachment(atc);
            }
            // The creator is built for the single main document and aimed at the letter's
            // contracting party.
            var docExCreator = _exchangesFactory.GetDocExchangeCreator(new List<IDocument>() { _mainDocument })
                .For(_mainDocument.AssociateContractingParty);

            var docEx = docExCreator.Create(_mainDocument);
            // The group identifier links this exchange to the invoice and trade exchanges of the
            // same run.
            docEx.GroupExchangeIdentifier = groupId;
            // The exchange is saved only after signing and packing both succeed; on failure
            // nothing is saved and the caller halts.
            if (SignAndPackExchange(docEx, progress) == false)
                return false;

            _dalFacade.Repositories.DocumentExchangeRepository.Save(docEx);

            return true;
        }

        /// <summary>
        /// Создание документооборота счета-фактуры и вложений
        /// </summary>
        /// <param name="invoice">Копия вложения, которое является счетом-фактурой</param>
        /// <param name="progress">Прогресс выполнения операции</param>
        /// <param name="groupId">Идентификатор группового объекта</param>
        private bool CreateCommercialInvoiceExchange(IDocument invoice, IProgressReport progress, string groupId)
        {
            // Even though the invoice is a copy, the counterparty comes from the main document, so
            // all exchanges in the group target the same party.
            var docExCreator = _exchangesFactory.GetDocExchangeCreator(new List<IDocument>() { invoice })
                .For(_mainDocument.AssociateContractingParty);

            var docEx = docExCreator.Create(invoice);
            docEx.GroupExchangeIdentifier = groupId;
            if (SignAndPackExchange(docEx, progress) == false)
                return false;

            _dalFacade.Repositories.DocumentExchangeRepository.Save(docEx);

            return true;
        }

        /// <summary>
        /// Создание документооборота торгового документа и вложений
        /// </summary>
        /// <param name="attach">Копия вложения, которое является торговым документом</param>
        /// <param name="groupId">Идентификатор группового объекта</param>
        /// <param name="progress">Прогресс выполнения операции</param>
        private bool CreateTorgExchange(IDocument attach, IProgressReport progress, string groupId)
        {
            // Works exactly like the invoice path, but for one trade document, with the
            // counterparty again taken from the main document.
            var docExCreator = _exchangesFactory.GetDocExchangeCreator(new List<IDocument>() { attach })
                .For(_mainDocument.AssociateContractingParty);

            var docEx = docExCreator.Create(attach);
            docEx.GroupExchangeIdentifier = groupId;
            if (SignAndPackExchange(docEx, progress) == false)
                return false;

            _dalFacade.Repositories.DocumentExchangeRepository.Save(docEx);

            return true;
        }

        /// <summary>
        /// Подписание и упаковка документооборота
        /// </summary>
        /// <param name="exchange">Документооборот</param>
        /// <param name="progress">Прогресс выполнения операции</param>
        private bool SignAndPackExchange(IDocumentExchange exchange, IProgressReport progress)
        {
            //подписание
            var signActivity = _getSignActivity(exchange, exchange.AssociatedConnection.Company.CeoCertificate);
            // Signs with the CEO certificate of the exchange's connection company; a halted
            // signing returns false before any message is built.
            signActivity.Run(progress);
            if (signActivity.IsHalted)
                return false;

            //сборка
            var createMessageActivity = _getCreateMessageActivity(exchange, _isInnerContractor);
            // Packing depends on the signature, so it runs second; its flag is the
            // inner-contractor value set in InnerRun.
            createMessageActivity.Run(progress);
            if (createMessageActivity.IsHalted)
                return false;

            return true;
        }
    }
}
