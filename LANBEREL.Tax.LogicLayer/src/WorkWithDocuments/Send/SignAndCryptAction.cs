/*
 * Prepares the send list for transport in a fixed order: refresh server parameters, check paid
 * packages, drop documents whose certificate needs reissue, copy procuration content into the
 * document, sign, then encrypt. Each step is an injected activity, and a halted activity stops the
 * chain with an Error that carries an empty message. The sign activity is built from docsToSend
 * after the certificate check, so it gets the already filtered list. An empty list skips every
 * step and returns Success.
 */
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Utility.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Send
{
    /// <summary>
    /// Подписать и создать подписанный зашифрованный архив документов
    /// </summary>
    internal sealed class SignAndCryptAction : ISendDocumentsAction
    {
        private readonly IActivity _updateServerParamsActivity;
        private readonly IActivity _checkExistPaidPackagesActivity;
        private readonly ICheckNeedRereleaseCertificate _checkNeedRereleaseCertificate;
        /// <summary>
        /// Builds the sign activity for a given set of documents; Execute calls it once, after
        /// filtering.
        /// </summary>
        private readonly Func<IEnumerable<IDocumentWithSign>, IActivity> _getSignActivityFunc;
        private readonly IActivity _cryptActivity;
        private readonly IConnection _connection;

        public SignAndCryptAction(IActivity updateServerParamsActivity, IActivity checkExistPaidPackagesActivity, ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate,
            Func<IEnumerable<IDocumentWithSign>, IActivity> getSignActivityFunc, IActivity cryptActivity, IConnection connection)
        {
            _updateServerParamsActivity = updateServerParamsActivity;
            _checkExistPaidPackagesActivity = checkExistPaidPackagesActivity;
            _checkNeedRereleaseCertificate = checkNeedRereleaseCertificate;
            _getSignActivityFunc = getSignActivityFunc;
            _cryptActivity = cryptActivity;
            _connection = connection;
        }        

        public OperationStatus Execute(IProgressReport progress, ICollection<IDocumentWithSign> docsToSend)
        {
            if (docsToSend.Any())
            {
                _updateServerParamsActivity.Run(progress);
                if (_updateServerParamsActivity.IsHalted)
                {
                    return OperationStatus.Error(string.Empty);
                }

                _checkExistPaidPackagesActivity.Run(progress);
                if (_checkExistPaidPackagesActivity.IsHalted)
                {
                    return OperationStatus.Error(string.Empty);
                }

                // Set when at least one document was dropped, so the reissue notice below is shown
                // once rather than once per document.
                var needRereleaseCert = false;
                // A snapshot lets documents be removed while looping.
                foreach (var docToSend in docsToSend.ToArray())
                {
                    if (!_checkNeedRereleaseCertificate.CanSign(docToSend.SignInfo.Certificate))
                    {
                        progress.ReportError(
                            $"ФНС. Отправка и подпись документа {docToSend.Document.Name} отменена. Необходимо перевыпустить сертификат ключа проверки электронной подписи (СКПЭП, ЭП)");

                        // Each document with a certificate that needs reissue is removed, and the
                        // loop goes on to check the documents after it.
                        docsToSend.Remove(docToSend);
                        needRereleaseCert = true;
                        continue;
                    }
                    
                    // Подставляем доверенность если для транспорта нужно
                    if (docToSend.SignInfo.ProcurationContent != null)
                    {
                        // Truncating first means no bytes of older, longer content remain after
                        // the new data; rewinding leaves the stream ready to be read from the
                        // start.
                        docToSend.Document.ProcurationContent.SetLength(0);
                        docToSend.Document.ProcurationContent.WriteData(docToSend.SignInfo.ProcurationContent);
                        docToSend.Document.ProcurationContent.Position = 0;
                    }
                }

                if (needRereleaseCert)
                {
                    // The notice names only the company of this action's connection.
                    _checkNeedRereleaseCertificate.ShowCompaniesForRereleaseCert(new List<string> { _connection.Company.TitleWithComment });
                }

                var signActivity = _getSignActivityFunc(docsToSend);

                // Signing covers only the documents that passed the certificate check.
                signActivity.Run(progress);
                if (signActivity.IsHalted)
                {
                    return OperationStatus.Error(string.Empty);
                }

                // Encryption runs only after signing finished without halting.
                _cryptActivity.Run(progress);
                if (_cryptActivity.IsHalted)
                {
                    return OperationStatus.Error(string.Empty);
                }
            }

            return OperationStatus.Success;
        }
    }
}
