/*
 * Decides whether an X.509 certificate is acceptable and returns a CertificateCheckResult holding
 * a validity flag and an error text. The policy is read once from application settings when the
 * instance is built through Create. Under DateTimeOnly only the validity dates are compared with
 * the current time; any other policy builds a full X509Chain with online revocation checks. When
 * the certificate passes and a list of thumbprints is given, its thumbprint must match one of
 * them.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Resources.Common;
namespace LANBEREL.Infrastructure.LogicLayer.Services
{
    /// <summary>
    ///     Класс проверки сертификатов
    /// </summary>
    public class CertificateChecker : ICertificateChecker
    {
        /// <summary>
        ///     Политика проверки сертификатов
        /// </summary>
        private CertificateCheckPolicy _policy;

        /// <summary>    
        ///     Конструктор по умолчанию запрещен    
        /// </summary>    
        private CertificateChecker(CertificateCheckPolicy policy)
        {
            // The policy is fixed for the life of the instance, so a settings change only takes
            // effect in objects created after it.
            _policy = policy;
        }

        /// <summary>
        ///     Фабрика для одного глобального объекта, которым будем пользоваться
        /// </summary> 
        public static CertificateChecker Create()
        {
            // DateTimeOnly is the fallback: if reading the setting throws, the empty catch leaves
            // this value in place.
            var policy = CertificateCheckPolicy.DateTimeOnly;
            try
            {
                policy = LANBEREL.Infrastructure.Interface.Properties.Settings.Default.CertificateCheckPolicy2;
            }
            catch  {}
            return new CertificateChecker(policy);
        }

        /// <summary>       
        ///     Проверяет сертификат, используя для реализации политику, которую задали в конфиге.
        /// </summary>   
        public CertificateCheckResult Check(X509Certificate2 cert)
        {
            if (cert is null)
            {
                throw new ArgumentNullException("cert");
            }
            // A null thumbprint list makes the overload below skip the thumbprint comparison
            // entirely.
            return this.Check(cert, null);
        }

        /// <summary>    
        ///     Проверяет сертификат, используя для реализации политику, которую задали в конфиге.
        ///     Также проверяет, совпадает ли отпечаток сертификата с одним из заданных отпечатков.
        /// </summary>     
        public CertificateCheckResult Check(X509Certificate2 cert, string[] matchThumbprints)
        {
            if (cert is null)
            {
                throw new ArgumentNullException("cert");
            }        

             // The result starts as valid and is cleared only by a failed check, so the first
             // failure's message is the one reported.
             bool valid = true;
            string error = null;

            if (_policy == CertificateCheckPolicy.DateTimeOnly)
            {
                // X509Certificate2.NotBefore and NotAfter are in local time, so local DateTime.Now
                // is the matching clock; both bounds are inclusive, so a certificate is still
                // valid at exactly its NotAfter moment.
                DateTime now = DateTime.Now;
                if (((now < cert.NotBefore) 
                            || (now > cert.NotAfter)))
                {
                    valid = false;
                    error = Text.CertificateDateWrong;
                }
            }
            else
            {
                // The false argument builds the chain in the current user context rather than the
                // machine context.
                X509Chain chain = new X509Chain(false);
                // Revocation is checked for every certificate in the chain except the self-signed
                // root.
                chain.ChainPolicy.RevocationFlag = X509RevocationFlag.ExcludeRoot;
                // Caps each download of revocation data at 10 seconds, so an unreachable server
                // cannot block the check indefinitely.
                chain.ChainPolicy.UrlRetrievalTimeout = TimeSpan.FromSeconds(10);
                chain.ChainPolicy.RevocationMode = this.RevocationMode(_policy);
                // NoFlag means no chain error is ignored; any status reported by the chain makes
                // Build return false.
                chain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;
                try
                {
                    if (!chain.Build(cert))
                    {
                        valid = false;
                        StringBuilder sb = new StringBuilder();

                        foreach (X509ChainStatus status in chain.ChainStatus)
                        {
                            // Status texts are appended with no separator, so several failures
                            // appear run together in one error string.
                            sb.Append(status.StatusInformation);
                        }
                        error = sb.ToString();
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from Build are reported as an invalid result carrying the
                    // exception message, not rethrown to the caller.
                    valid = false;
                    error = ex.Message;
                }
            }

            // The thumbprint check runs only after the date or chain check has passed.
            if (valid && (matchThumbprints is object))
            {
                // Array.Find returns the first entry equal to the thumbprint, ignoring case, or
                // null when none matches; an empty array therefore always counts as a mismatch.
                if (string.IsNullOrEmpty(Array.Find(matchThumbprints, s => s.Equals(cert.Thumbprint, StringComparison.
                    InvariantCultureIgnoreCase))))
                {
                    valid = false;
                    if ((matchThumbprints.Length == 1))
                    {
                        error = string.Format(Text.CertThumbprintMismatch, cert.Thumbprint, matchThumbprints[0]);
                    }
                    else
                    {
                        // Several expected values are joined for the message, e.g. ["AB", "CD"]
                        // becomes "AB, CD"; an empty array yields an empty expected value.
                        error = string.Format(Text.CertThumbprintMismatch, cert.Thumbprint, string.Join(", ", matchThumbprints));
                    }
                }
            }

            return new CertificateCheckResult(valid, error);
        }

        private X509RevocationMode RevocationMode(CertificateCheckPolicy policy)
        {
            // Only the chain branch of Check calls this, so the DateTimeOnly case is never reached
            // from there; both chain policies, and any unknown value, map to online revocation
            // checking.
            switch (policy)
            {
                case CertificateCheckPolicy.DateTimeOnly:
                    return X509RevocationMode.NoCheck;
                case CertificateCheckPolicy.Chain:
                case CertificateCheckPolicy.ChainWithRevocationOnline:
                default:
                    return X509RevocationMode.Online;
            }
        }
    }
}
