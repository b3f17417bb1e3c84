/*
 * Imports an XML procuration file together with an optional detached signature file. Prepare looks
 * for exactly one sibling file named "<xml name>_SGN_*.sgn"; failing that, it offers the user a
 * file dialog. CheckSign verifies the chosen signature with the crypto service, compares the INN
 * in the XML with the certificate, and asks the user how to proceed on a mismatch or a failed
 * check. Only an accepted signature path is kept in _signFilePath. OnDocumentCreated later copies
 * that file into a SignRoaming attachment, renaming it when its name doesn't fit the pattern.
 * Declining some prompts ends the import by throwing from CancelImport.
 */
using System;
using System.IO;
using System.Linq;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Services;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import
{
    public class Knd1110310Importer : XmlTaxFileImporter
    {
        public Knd1110310Importer(ITaxDalFacade dalFacade,
                                  ITaxUoWService uowService,
                                  ISearchParamEngineService searchService,
                                  IDocumentInfoFactory formFacade,
                                  IFileNameTransformsFactory fileNameTransforms,
                                  IWindowsIdentifyService windowsIdentifyService,
                                  Func<string, bool> showConfirmFunc,
                                  IFileService fileService,
                                  IDialogService dialogService,
                                  ICryptoService cryptoService,
                                  IProcurationService procurationService)
            : base(dalFacade, uowService, searchService, formFacade, fileNameTransforms, windowsIdentifyService)
        {
            // Asks the user a yes/no question; the code treats true as consent.
            _showConfirmFunc = showConfirmFunc;
            _fileService = fileService;
            _dialogService = dialogService;
            _cryptoService = cryptoService;
            _procurationService = procurationService;
        }

        protected override void Prepare(string filePath, ITaxRoute targetRoute)
        {
            base.Prepare(filePath, targetRoute);

            // Cleared on every Prepare so that a signature accepted during an earlier import by
            // this instance is not attached to the new document.
            _signFilePath = null;

            // For "abc.xml" this searches the same folder for "abc_SGN_*.sgn".
            var signFiles = _fileService.GetFiles(Path.GetDirectoryName(filePath),
                                 string.Format("{0}_SGN_*.sgn", Path.GetFileNameWithoutExtension(filePath)));

            // With no match or several matches, the user is asked instead. Declining that question
            // imports the XML without a signature.
            if (signFiles.Count() == 1)
            {
                 CheckSign(filePath, signFiles.Single());
            }
            else if (_showConfirmFunc(
                    "Необходима подпись доверителя. Если у вас есть готовый файл подписи, можно добавить его, нажав \"Да\", либо создать на шаге отправки доверенности. Выбрать файл подписи сейчас?"))
            {
                var result = _dialogService.ExecuteSelectFileDialog("*.sgn|*.sgn");
                // CancelImport throws, so CheckSign is never reached after a cancelled selection.
                if (result.First != System.Windows.Forms.DialogResult.OK)
                {
                    CancelImport();
                }

                CheckSign(filePath, result.Second);
            }
        }

        protected override void OnDocumentCreated()
        {
            base.OnDocumentCreated();
            // Set only when CheckSign accepted the signature during Prepare.
            if (!string.IsNullOrEmpty(_signFilePath))
            {
                // Приводим имя файла подписи к общему стандарту.
                var signFileName = Path.GetFileName(_signFilePath);
                var xmlFileName = Path.GetFileNameWithoutExtension(OriginalFileName);
                // In this regex "_SGN_*" means "_SGN" followed by zero or more underscores, then 1
                // to 36 arbitrary characters and ".sgn", ignoring case. For "abc.xml",
                // "abc_SGN_x.sgn" matches and "other.sgn" does not.
                bool nameIsValid = System.Text.RegularExpressions.Regex.IsMatch(signFileName, "^" + xmlFileName +
                                                            "_SGN_*.{1,36}\\.sgn$",
                                        System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (!nameIsValid)
                {
                    // A GUID in its default format has 36 characters, so the generated name fits
                    // the same pattern.
                    signFileName = string.Format("{0}_SGN_{1}.sgn", xmlFileName, Guid.NewGuid());
                }

                var signAttachment = ImportedDocument.AddAttachments(signFileName, AttachmentType.SignRoaming);
                signAttachment.ContentType = ContentType.Sgn;
                using (var fileStream = _fileService.OpenFile(_signFilePath, false))
                {
                    // The attachment gets the bytes of the original signature file, whatever name
                    // it was given above.
                    fileStream.StreamCopyTo(signAttachment.Content);
                }
            }
        }

        void CancelImport()
        {
            // Aborts the whole import by throwing a plain Exception that carries the cancellation
            // message.
            throw new Exception("Отменено пользователем");
        }

        void CheckSign(string xmlFilePath, string signFilePath)
        {
            using (var xmlStream = _fileService.OpenFile(xmlFilePath, false))
            using (var signStream = _fileService.OpenFile(signFilePath, false))
            {
                System.Security.Cryptography.X509Certificates.X509Certificate2 cert = null;
                try
                {
                     // VerifySign returns the signer certificate through the ref argument. Any
                     // exception it throws counts as a failed check.
                     _cryptoService.VerifySign(xmlStream, signStream, ref cert);
                }
                catch
                {
                    cert = null;
                }

                // Rewinds the stream that VerifySign has just read, so IsInnEqual sees the XML
                // from the start.
                xmlStream.Position = 0;
                if (cert != null) // Сертификат проверен
                {
                    // The mismatch question is asked only when the INN in the XML differs from the
                    // certificate; agreeing keeps the signature anyway.
                    if (_procurationService.IsInnEqual(xmlStream, cert) ||
                        _showConfirmFunc(
                            "ИНН доверителя в доверенности не соответствует ИНН в сертификате доверителя. Продолжить импорт файла подписи?"))
                    {
                        _signFilePath = signFilePath;
                    }
                    else
                    {
                        // Here the user has rejected the mismatched signature. Agreeing continues
                        // without it, and declining cancels the import.
                        if (!_showConfirmFunc("Импортировать только файл доверенности?"))
                        {
                            CancelImport();
                        }
                    }
                }
                else if (
                    !_showConfirmFunc(
                        "Выбранная подпись не верна. Файл подписи не будет импортирован. Импортировать только файл доверенности?"))
                {
                    CancelImport();
                }
            }
        }

        readonly Func<string, bool> _showConfirmFunc;
        readonly IFileService _fileService;
        readonly IDialogService _dialogService;
        readonly ICryptoService _cryptoService;
        readonly IProcurationService _procurationService;

        /// <summary>
        /// Path of the accepted signature file; null when none was accepted.
        /// </summary>
        string _signFilePath;
    }
}
