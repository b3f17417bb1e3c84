/*
 * Models one signature of a package file: Content holds the signature bytes and Document holds the
 * signed PackageFile. Verify checks the signature against the document's Content, optionally
 * checks the certificate chain, and caches the outcome; Initialize sets an outcome directly
 * instead. The static switches DisableCertRevocationCheck and DisableChainCheck are shared by all
 * instances and by the static VerifyCert overloads.
 */
using System.IO;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Fsgs.DAL.Enums;
using System.Text;
using LANBEREL.Fsgs.Repository.Infrastructure;
using LANBEREL.Utility.Crypto;
using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Extensions;
using System;

namespace LANBEREL.Fsgs.Repository.Packaging
{
    /// <summary>
    /// Информационная модель для ЭЦП файла
    /// </summary>
    public class SignatureFile : PackageItem
    {
        /// <summary>
        /// Set by Verify or Initialize. Once it is true, Verify returns the stored Verified value,
        /// even if a later call asks for a different verifyCert.
        /// </summary>
        private bool _verificationDone;

        /// <summary>
        /// Отключить проверку отзыва сертификатов
        /// </summary>
        public static bool DisableCertRevocationCheck { get; set; }

        /// <summary>
        /// Отключить цепочку проверок сертификатов
        /// </summary>
        public static bool DisableChainCheck { get; set; }

        /// <summary>
        /// Подпечаток сертификата подписи
        /// </summary>
        public string Thumbprint { get; private set; }

        public ParticipantRole Signer { get; internal set; }

        /// <summary>
        /// Подпись действительна
        /// </summary>
        private bool Verified { get; set; }

        /// <summary>
        /// Документ, которому принадлежит подпись
        /// </summary>
        public PackageFile Document { get; private set; }

        /// <summary>
        /// Ошибка подписи
        /// </summary>
        public string SignatureErrorDescription { get; set; }

        /// <summary>
        /// Ошибка сертификата
        /// </summary>
        public string CertifcateErrorDescription { get; set; }

        /// <summary>
        /// Полная ошибка в подписи
        /// </summary>
        public string FullErrorDescription
        {
            get
            {
                // A newline appears only when both parts are non-empty: "bad sign" and "revoked"
                // give "bad sign" + NewLine + "revoked". If only one part is set, the result is
                // that text, and if both are null the concatenation yields an empty string.
                string error = SignatureErrorDescription;
                if (!string.IsNullOrEmpty(error) && !string.IsNullOrEmpty(CertifcateErrorDescription))
                {
                    error += Environment.NewLine;
                }
                error += CertifcateErrorDescription;
                return error;
            }
        }

        /// <summary>
        /// Создает экземпляр информационной модели
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public SignatureFile(string thumbprint, ParticipantRole signer, PackageFile document, ICryptoService cryptoService)
            : base(cryptoService)
        {
            Document = document;
            Thumbprint = thumbprint;
            Signer = signer;
        }

        /// <summary>
        /// Records a verification result without running any check. Signer and Document are left as
        /// the constructor set them.
        /// </summary>
        public void Initialize(string thumbprint, bool verified, string note, string certNote)
        {
            Thumbprint = thumbprint;
            Verified = verified;
            _verificationDone = true;
            SignatureErrorDescription = note;
            CertifcateErrorDescription = certNote;
        }

        /// <summary>
        /// Проверяет документ на валидность данной подписью
        /// </summary>
        public bool Verify(bool verifyCert)
        {
            if (_verificationDone)
                return Verified;
            X509Certificate2 certificate;
            bool certVerified = false;
            // The signature check always runs, whatever verifyCert is, and it throws FsgsException
            // when no certificate can be taken from the signature.
            bool signVerified = VerifySign(out certificate);
            if (verifyCert)
                certVerified = VerifySignCert(certificate);

            // With verifyCert false the certificate part counts as passed, so the result is the
            // signature check alone.
            bool allCertVerified = !verifyCert || certVerified;

            Verified = signVerified && allCertVerified;
            _verificationDone = true;
            return Verified;
        }

        /// <summary>
        /// Проверяет подпись документа
        /// </summary>
        private bool VerifySign(out X509Certificate2 signatureCert)
        {
            string error;
            var verified = VerifySign(CryptoService, Document.Content, Content, Name, out signatureCert, out error);
            
            // Replaces any earlier signature error. The thumbprint given at construction is then
            // replaced by the one from the signature's own certificate.
            SignatureErrorDescription = error;
            // Установка Thumbprint по сертификату из подписи
            Thumbprint = signatureCert.Thumbprint;
            return verified;
        }

        /// <summary>
        /// Any exception from the crypto service is caught and its message is returned in error,
        /// and the result is error.IsNullEmpty(). A missing signature certificate overrides that
        /// result and raises FsgsException, even if an error was already caught.
        /// </summary>
        public static bool VerifySign(ICryptoService cryptoService, byte[] data, byte[] sign, string signatureName, out X509Certificate2 signatureCert, out string error)
        {
            signatureCert = null;
            error = null;
            try
            {
                using (var dataStream = data.AsStream())
                using (var signStream = sign.AsStream())
                    cryptoService.VerifySign(dataStream, signStream, ref signatureCert);
            }
            catch (Exception e)
            {
                error = e.Message;
            }

            if (signatureCert == null)
                throw new FsgsException("Не найден сертификат подписи у файла {0}", signatureName);

            return error.IsNullEmpty();
        }

        /// <summary>
        /// Проверяет сертификат подписи документа с помощью стандартного РС Windows Update
        /// </summary>
        private bool VerifySignCert(X509Certificate2 signatureCert)
        {
            string note;
            if (signatureCert == null)
            {
                note = Text.ErrSignCertNotFound;
                return false;
            }

            // Uses the shared revocation switch. Only a failure writes CertifcateErrorDescription;
            // a success leaves any earlier text in place.
            var result = VerifyCert(signatureCert, DisableCertRevocationCheck, out note);
            if (!result)
                CertifcateErrorDescription = note;

            return result;
        }

        public X509Certificate2[] GetCertificates()
        {
            return CryptoService.GetCertsFromSign(Content.AsStream());
        }

        /// <summary>
        /// The null check comes first, so a null certificate throws even when DisableChainCheck is
        /// set. With that switch on, every non-null certificate passes without a chain being built.
        /// </summary>
        public static bool VerifyCert(X509Certificate2 cert, bool disableRevocationCheck, out string certError)
        {
            certError = null;

            if (cert == null)
                throw new System.ArgumentNullException("cert");

            if (DisableChainCheck)
                return true;

            var chain = new X509Chain();
            // Revocation is checked online unless disabled, only for the end certificate, with a
            // 10-second URL retrieval timeout. NoFlag means no chain error is ignored.
            chain.ChainPolicy.RevocationMode = disableRevocationCheck ? X509RevocationMode.NoCheck : X509RevocationMode.Online;
            chain.ChainPolicy.RevocationFlag = X509RevocationFlag.EndCertificateOnly;
            chain.ChainPolicy.UrlRetrievalTimeout = TimeSpan.FromSeconds(10);
            chain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;

            if (chain.Build(cert))
                return true;

            // Status texts are appended without separators and then trimmed. certError stays null
            // when the chain reports no status entries.
            var error = new StringBuilder();
            foreach (var ex in chain.ChainStatus)
            {
                error.Append(ex.StatusInformation);
            }
            if (error.Length > 0)
                certError = error.ToString().Trim();

            return false;
        }

        /// <summary>
        /// Overloads without a revocation argument use the shared DisableCertRevocationCheck, and
        /// those without certError discard the error text.
        /// </summary>
        public static bool VerifyCert(X509Certificate2 cert, bool disableRevocationCheck)
        {
            string certErrorOut;
            return VerifyCert(cert, disableRevocationCheck, out certErrorOut);
        }

        public static bool VerifyCert(X509Certificate2 cert, out string certError)
        {
            return VerifyCert(cert, DisableCertRevocationCheck, out certError);
        }

        public static bool VerifyCert(X509Certificate2 cert)
        {
            string certErrorOut;
            return VerifyCert(cert, DisableCertRevocationCheck, out certErrorOut);
        }
    }
}
