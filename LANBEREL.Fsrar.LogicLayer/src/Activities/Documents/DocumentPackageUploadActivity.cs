/*
 * Builds a transport container for one document and writes it as a new file in a chosen directory.
 * The sender certificate is the company CEO's. The receivers are the FSRAR and executive authority
 * certificates, found from thumbprints kept in settings. Each failed check reports an error and
 * halts the run: a CEO certificate that cannot sign (the company is also shown for certificate
 * reissue), a certificate that cannot be found, a missing directory, or a container file that
 * already exists. Any exception is caught, halts the activity and is reported.
 */
using System;
using System.Collections.Generic;
using System.IO;

using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.LogicLayer.Settings;
using LANBEREL.Fsrar.Transport;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Extensions;


namespace LANBEREL.Fsrar.LogicLayer.Activities.Documents
{
    public class DocumentPackageUploadActivity : Activity
    {
        private ITransportFacade _transportFacade;
        private IFsrarSettingsRepository _settingsRepository;
        private IConnection _connection;
        private IDocument _document;
        private string _directoryForUpload;
        private ICheckNeedRereleaseCertificate _checkNeedRereleaseCertificate;

        public DocumentPackageUploadActivity(IDocument document, IConnection connection, string directoryForUpload, ITransportFacade transportFacade, IFsrarSettingsRepository settingsRepository,ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate)
        {
            _transportFacade = transportFacade;
            _settingsRepository = settingsRepository;
            _connection = connection;
            _document = document;
            _directoryForUpload = directoryForUpload;
            _checkNeedRereleaseCertificate = checkNeedRereleaseCertificate;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            try
            {
                progress.ReportProgress("Начато формирование и выгрузка транспортного контейнера...");

                var senderCerts = new List<System.Security.Cryptography.X509Certificates.X509Certificate2> { _connection.Company.CeoCertificate };
                var receiverCerts = new List<System.Security.Cryptography.X509Certificates.X509Certificate2>();

                // The signing check comes before any setting is read, so an unusable CEO
                // certificate stops the run first.
                if (!_checkNeedRereleaseCertificate.CanSign(_connection.Company.CeoCertificate))
                {
                    _checkNeedRereleaseCertificate.ShowCompaniesForRereleaseCert(new List<string>() { _connection.Company.TitleWithComment });
                    progress.ReportError("ФСРАР. Подпись документа отменена. Необходимо перевыпустить сертификат ключа проверки электронной подписи (СКПЭП, ЭП)");
                    Halt();
                    return;
                }

                // These are the same setting keys that UpdateCertficatesActivity writes after
                // installing new certificates. A null lookup result stops the run.
                var fsrarCertThumbPrint = _settingsRepository.GetSetting<string>("fsrar:FsrarCertificateThumbprint");
                var authorityCertThumbPrint = _settingsRepository.GetSetting<string>("fsrar:AuthorityCertificateThumbprint");

                var fsrarCert = fsrarCertThumbPrint.FindAnyCertificate();

                if (fsrarCert.IsNull())
                {
                    progress.ReportError("Сертификат ФСРАР не задан в настройках или не установлен в системе."); Halt(); return;
                }

                var execAuthoryCert = authorityCertThumbPrint.FindAnyCertificate();

                if (execAuthoryCert.IsNull())
                {
                    progress.ReportError("Сертификат органа исполнительной власти не задан в настройках или не установлен в системе."); Halt(); return;
                }

                // The receivers are added in this order: FSRAR first, then the executive
                // authority.
                receiverCerts.Add(fsrarCert);
                receiverCerts.Add(execAuthoryCert);

                // The container is built before the directory is checked, so a missing directory
                // is detected only after this work is done.
                var package = _transportFacade.CreateContainer(_document, senderCerts, receiverCerts);

                if (!Directory.Exists(_directoryForUpload))
                {
                    progress.ReportError("Дирректория для выгрузки с указанным именем не существует.");
                    Halt();
                    return;
                }

                // The file name comes from the container, and an existing file with that name is
                // never overwritten.
                var fileName = Path.Combine(_directoryForUpload, package.ContainerName);

                if (File.Exists(fileName))
                {
                    progress.ReportError("Транспортный контейнер для документа {0} в указанной дирректории уже существует.".SetParams(_document.FileName));
                    Halt();
                    return;
                }

                // Given the existence check above, this call creates a new file.
                using (var writeStream = File.OpenWrite(fileName))
                {
                    writeStream.WriteData(package.ContainerData);
                }

                progress.ReportProgress("Транспортный контейнер успешно сформирован по пути {0}".SetParams(fileName));
            }
            catch (Exception ex)
            {
                Halt();
                progress.ReportError(ex);
                return;
            }
        }
    }
}
