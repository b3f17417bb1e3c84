/*
 * Makes sure that each document being sent with KND 1110310 carries a valid signature attachment,
 * and drops the document from the send list when the user declines. Execute calls CheckSign when
 * the document has one attachment and AddSign when it has none. CheckSign passes on to AddSign
 * when verification fails and the user agrees to sign again. AddSign shows a certificate picker on
 * the UI thread through the dispatcher, blocks the calling thread until the picker callback fires,
 * checks the INN match and writes a new .sgn attachment. Every refusal ends in CancelSendDoc,
 * which reports an error and removes the document from the shared collection.
 */
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.WPF;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LANBEREL.Repository.Enums;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using System.IO;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Send
{
    /// <summary>
    /// Добавить требуемые вложения для отчета
    /// </summary>
    internal sealed class AddRequiredAttachmentsAction : ISendDocumentsAction
    {
        /// <summary>
        /// Asks the user a yes/no question; a false answer cancels sending of the current document.
        /// </summary>
        private readonly Func<string, bool> _showConfirmFunc;
        private readonly IProcurationService _procurationService;
        private readonly ICertStoreDialogFactory _certStoreDialogFactory;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICryptoService _cryptoService;
        private readonly IDispatcherService _dispatcherService;
        private readonly IHostContentFactory _hostFactory;
        private readonly IRegionManager _regionManager;

        public AddRequiredAttachmentsAction(Func<string, bool> showConfirmFunc, IProcurationService procurationService, ICertStoreDialogFactory certStoreDialogFactory, 
            IEventAggregator eventAggregator, ICryptoService cryptoService, IDispatcherService dispatcherService, IHostContentFactory hostFactory, IRegionManager regionManager)
        {
            _showConfirmFunc = showConfirmFunc;
            _procurationService = procurationService;
            _certStoreDialogFactory = certStoreDialogFactory;
            _eventAggregator = eventAggregator;
            _cryptoService = cryptoService;
            _dispatcherService = dispatcherService;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
        }

        public OperationStatus Execute(IProgressReport progress, ICollection<IDocumentWithSign> docsToSend)
        {
            // Iterates over a snapshot so that CancelSendDoc can remove items from docsToSend
            // inside the loop without breaking the enumeration.
            foreach (var documentWithSign in docsToSend.ToArray())
            {
                // Если отправляем УОО то проверяем что есть вложение SGN
                if (documentWithSign.Document.Knd == "1110310")
                {
                    // SingleOrDefault returns null when there are no attachments and throws when
                    // there is more than one, so this branch expects at most one attachment.
                    var signAttach = documentWithSign.Document.Attachments.SingleOrDefault();

                    if (signAttach != null)
                    {
                        CheckSign(progress, docsToSend, documentWithSign, signAttach);
                    }
                    else
                    {
                        AddSign(progress, docsToSend, documentWithSign);
                    }
                }
            }

            // Always Success: refusals show up as documents removed from docsToSend, not in the
            // returned status.
            return OperationStatus.Success;
        }

        private void CheckSign(IProgressReport progress, ICollection<IDocumentWithSign> docsToSend, IDocumentWithSign doc, IAttachment signAttach)
        {
            // Both streams are rewound so that verification reads the procuration file and the
            // signature from their start.
            doc.Document.Content.Position = 0;
            signAttach.Content.Position = 0;

            System.Security.Cryptography.X509Certificates.X509Certificate2 signCert = null;

            try 
            {                
                _cryptoService.VerifySign(doc.Document.Content, signAttach.Content, out signCert);
            }
            catch 
            {
                // Any exception from verification is handled like a missing certificate, which
                // means an invalid signature.
                signCert = null;
            }
           
            if (signCert == null)
            {
                if (!_showConfirmFunc("Обнаруженная подпись не верна. Создать новую подпись?"))
                {
                    CancelSendDoc(progress, docsToSend, doc);
                    return;
                }

                AddSign(progress, docsToSend, doc);
            }
        }

        private void AddSign(IProgressReport progress, ICollection<IDocumentWithSign> docsToSend, IDocumentWithSign doc)
        {
            if (!_showConfirmFunc("Необходимо добавить подпись доверителя. Выбрать сертификат и подписать сейчас?"))
            {
                CancelSendDoc(progress, docsToSend, doc);
                return;
            }

            // The callback passed to the picker stores the chosen certificate and signals this
            // event; WaitOne below blocks the current thread until that happens.
            AutoResetEvent waiter = new AutoResetEvent(false);
            System.Security.Cryptography.X509Certificates.X509Certificate2 selectedCert = null;

            _dispatcherService.ExecuteInUIThread(() =>
            {
                var modal = _hostFactory.CreateHost();
                // Создаем представление
                var certStoreView = _certStoreDialogFactory.Create(StoreType.Private, (s) =>
                {
                    selectedCert = s;
                    waiter.Set();
                });

                // Открываем модальный диалог с выбором сертификата в хранилище
                _eventAggregator.GetEvent<ShowModalDialogEvent>().Publish(modal);
                _regionManager.AddToRegion(modal.RegionName, certStoreView);
            });

            // Ждем выбора сертификата
            waiter.WaitOne();

            // Rewound before IsInnEqual reads the procuration file; a null certificate, meaning
            // nothing was chosen, goes straight to cancellation.
            doc.Document.Content.Position = 0;
            // Проверяем ИНН сертификата с ИНН из доверенности
            if (selectedCert != null &&
                (_procurationService.IsInnEqual(doc.Document.Content, selectedCert)
                 || _showConfirmFunc(
                     "Обнаружено несоответствие ИНН в файле доверенности и сертификате доверителя. Продолжить подпись выбранным сертификатом?")))
            {
                // Перезагружаем файл с доверенностью
                doc.Document.Content.Position = 0;
                // Удаляем все SGN
                doc.Document.Attachments = new List<IAttachment>();

                // Name example: OriginalName "proc.xml" gives "proc_SGN_<new guid>.sgn"; the GUID
                // makes each new name distinct.
                var attachment = doc.Document.AddAttachments($"{Path.GetFileNameWithoutExtension(doc.Document.OriginalName)}_SGN_{Guid.NewGuid()}.sgn", AttachmentType.Common);
                attachment.ContentType = ContentType.Sgn;

                // The signature is computed over the procuration content rewound above, with the
                // thumbprint of the chosen certificate.
                attachment.Content.WriteData(_cryptoService.GetSign(doc.Document.Content, selectedCert.Thumbprint));
            }
            else
            {
                CancelSendDoc(progress, docsToSend, doc);
            }
        }

        /// <summary>
        /// Every refusal path ends here: the error goes to progress and the document leaves
        /// docsToSend, so later send actions no longer see it.
        /// </summary>
        private void CancelSendDoc(IProgressReport progress, ICollection<IDocumentWithSign> docsToSend, IDocumentWithSign doc)
        {
            progress.ReportError($"Отправка документа {doc.Document.Name} отменена.");
            docsToSend.Remove(doc);
        }
    }
}
