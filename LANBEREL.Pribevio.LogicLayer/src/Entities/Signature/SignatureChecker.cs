/*
 * Verifies the signature on a transaction package and the validity of the expected signing
 * certificates. The constructor chooses certificates by transaction direction. Outgoing packages
 * must be signed with the department certificate from settings and are read with the company CEO
 * certificate as recipient. Incoming packages must be signed with the CEO certificate, and only
 * status inquiries get the department certificate as recipient. CheckSign decrypts the package,
 * decodes it as CMS signed data, and requires every signer to be one of the expected certificates.
 * CheckCertificates builds an X.509 chain for each expected signer and checks its validity dates.
 * Results are written onto ISignature objects as flags and notes.
 */
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.IO;
using LANBEREL.Utility.Extensions;
using LANBEREL.Pribevio.LogicLayer.Extensions;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.Repository.Exceptions;
using LANBEREL.Pribevio.LogicLayer.Services;
using System;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Pribevio.DAL.Enums;

namespace LANBEREL.Pribevio.LogicLayer.Entities.Signature
{
    /// <summary>
    /// Обеспечивает проверку подписи сообщения
    /// </summary>
    public class SignatureChecker
    {
        private const string SignChecker = "SignatureChecker: ";
        private const string CertPribevioNotFound = "SignatureChecker: Не найден сертификат органа ФСС.";
        private const string CertConNotFound = "SignatureChecker: Не найден сертификат абонента ФСС.";
        private const string CertPsNotFound = "SignatureChecker: Не найден сертификат сервера.";

        /// <summary>
        /// Отключить проверку аннулированности сертификата (необходимо для отправки сообщения на внешний ящик)
        /// </summary>
        public static bool DisableCertRevocationCheck { get; set; }

        /// <summary>
        /// Подписи сообщения
        /// </summary>
        private X509Certificate2Collection SignaturesCollection { get; set; }

        /// <summary>
        /// Сертификаты получателей
        /// </summary>
        private X509Certificate2Collection RecipientsCertificateCollection { get; set; }

        /// <summary>
        /// Конструктор. Инициализирует поля для подписи или расшифровки сообщения
        /// </summary>
        /// <param name="settingsService">Сервис настроек</param>
        public SignatureChecker(IConnection connection, ITransaction tran, IPribevioSettingsService settingsService)
        {
            // Each setting holds a value that FindAnyCertificate resolves, and a null result means
            // no certificate was found.
            X509Certificate2 cPRIBEVIO = settingsService.GetSetting<string>("pribevio:PribevioDepartamentCertificate").FindAnyCertificate();
            X509Certificate2 cPS = settingsService.GetSetting<string>("pribevio:PribevioCertificate").FindAnyCertificate();
            X509Certificate2 cCON = connection.Company.CeoCertificate;

            // A certificate missing for the chosen direction throws CheckSignatureException here,
            // so a constructed checker always has its signer collection set.
            if (tran.Direction == TransactionDirection.Out)
            {
                if (cPRIBEVIO == null)
                    throw new CheckSignatureException(CertPribevioNotFound);

                if (cCON == null)
                    throw new CheckSignatureException(CertConNotFound);

                SignaturesCollection = new X509Certificate2Collection(cPRIBEVIO);
                RecipientsCertificateCollection = new X509Certificate2Collection(cCON);
            }
            else
            {
                if (cCON == null)
                    throw new CheckSignatureException(CertConNotFound);

                SignaturesCollection = new X509Certificate2Collection(cCON);

                // For every incoming type other than StatusInquiry,
                // RecipientsCertificateCollection stays null.
                switch (tran.Type)
                {
                    case TransactionType.StatusInquiry:
                        if (cPRIBEVIO == null)
                            throw new CheckSignatureException(CertPribevioNotFound);

                        RecipientsCertificateCollection = new X509Certificate2Collection(cPRIBEVIO);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Проверяет не только подпись, но и сертификат, на котором сделана подпись
        /// </summary>
        /// <returns>Результат проверки</returns>
        internal bool CheckSign(ITransaction transaction, bool withCert)
        {
            if (transaction == null || transaction.PackageContent == null)
                throw new CheckSignatureException(SignChecker + "tran or packet is NULL");

            // An incoming transaction that is not signed counts as a valid signature, and the
            // package is not decoded at all.
            bool signStatus = (!transaction.IsIngoingTranSigned) || CheckSign(transaction.PackageContent);

            string certError;
            // The error text is not used here. When withCert is false, no chain is built.
            bool certStatus = withCert ? CheckCertificates(SignaturesCollection, out certError) : true;

            return signStatus && certStatus;
        }

        /// <summary>
        /// Проверяет подпись сообщения
        /// </summary>
        /// <param name="packetStore">Файл сообщения</param>
        /// <returns>Результат проверки</returns>
        private bool CheckSign(Stream packetStore)
        {
            // Rewound so decryption always starts at the first byte, whatever position earlier
            // readers left.
            packetStore.Position = 0;

            using (Stream stream = packetStore.GetDecryptStream(RecipientsCertificateCollection))
            {
                return CheckSign(stream.ReadAllBytes());
            }
        }

        /// <summary>
        /// Проверяет подпись запакованного сообщения.
        /// </summary>
        /// <param name="encodedContent">Байтовый массив запакованного сообщения с подписью</param>
        /// <returns>Результат проверки</returns>
        private bool CheckSign(byte[] encodedContent)
        {
            bool result = false;

            try
            {
                SignedCms signedContent = new SignedCms();
                signedContent.Decode(encodedContent);

                // Passing true checks only the signature values against these certificates;
                // certificate validity is checked separately in VerifyCert.
                signedContent.CheckSignature(SignaturesCollection, true);

                foreach (SignerInfo signerInfo in signedContent.SignerInfos)
                {
                    // A signature that is valid still fails if its signer carries no certificate
                    // or its thumbprint is not among the expected signers.
                    if (signerInfo.Certificate == null ||
                        SignaturesCollection.Find(X509FindType.FindByThumbprint, signerInfo.Certificate.Thumbprint, false).Count == 0)
                        return false;
                }

                result = true;
            }
            catch { }

            return result;
        }

        /// <summary>
        /// Проверка сертификатов подписей
        /// </summary>
        /// <returns>Результат проверки</returns>
        private static bool CheckCertificates(X509Certificate2Collection signaturesCollection, out string certError)
        {
            bool allCertsVerified = true;

            certError = null;

            // Stops at the first failing certificate, so certError describes only that one. An
            // empty collection returns true.
            foreach (X509Certificate2 cert in signaturesCollection)
            {
                if (!VerifyCert(cert, out certError))
                {
                    allCertsVerified = false;
                    break;
                }
            }

            return allCertsVerified;
        }

        /// <summary>
        /// Проверка сертификата ФСС
        /// </summary>
        /// <returns>Результат проверки</returns>
        private static bool VerifyCert(X509Certificate2 cert, out string certError)
        {
            certError = null;

            if (cert == null)
                throw new ArgumentNullException("cert");

            // Revocation is checked online with a 10-second retrieval timeout, the root is
            // excluded from that check, and NoFlag tolerates no chain errors.
            X509Chain chain =
                new X509Chain
                {
                    ChainPolicy =
                    {
                        RevocationMode = DisableCertRevocationCheck ? X509RevocationMode.NoCheck : X509RevocationMode.Online,
                        RevocationFlag = X509RevocationFlag.ExcludeRoot,
                        UrlRetrievalTimeout = TimeSpan.FromSeconds(10),
                        VerificationFlags = X509VerificationFlags.NoFlag
                    }
                };

            if (!chain.Build(cert))
            {
                StringBuilder errorsBuilder = new StringBuilder();
                foreach (X509ChainStatus chainStatus in chain.ChainStatus)
                {
                    errorsBuilder.Append(chainStatus.StatusInformation);
                }

                // When the chain statuses carry no text, the method still returns false but
                // certError stays null.
                if (errorsBuilder.Length > 0)
                {
                    certError = errorsBuilder.ToString().Trim();
                }

                return false;
            }

            DateTime current = DateTime.UtcNow;

            // Both bounds are compared in UTC. A certificate that is not yet valid or has expired
            // fails even if its chain is good.
            if (cert.NotBefore.ToUniversalTime() > current)
            {
                certError = "Срок действия сертификата не начался.";
                return false;
            }

            if (cert.NotAfter.ToUniversalTime() < current)
            {
                certError = "Срок действия сертификата истек.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Проверка действительности сертификатов подписей
        /// </summary>
        public void CheckSignatureCertificate(ISignature sign)
        {
            string certError;
            bool certsVerified = CheckCertificates(this.SignaturesCollection, out certError);

            // An empty note means every signer certificate passed, and otherwise the note holds
            // the first failure's text.
            sign.CertificateNote = certsVerified ? string.Empty : certError;
        }

        /// <summary>
        /// Проверка подписи.
        /// </summary>
        public void CheckSign(ISignature sign, ITransaction transaction)
        {
            // Passes false, so only the signature is checked here; certificate validity is
            // reported by CheckSignatureCertificate.
            sign.Verified = CheckSign(transaction, false);
            sign.Note = sign.Verified ? string.Empty : "errorCheckSign";
        }
    }
}
