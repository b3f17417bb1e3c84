/*
 * Wraps one X509Certificate2 for display. It exposes the serial number, thumbprint and validity
 * dates directly, and passes the subject and issuer strings through
 * Helper.GetFioFromNameComponent. Each getter reads the certificate when called, and the
 * certificate is set only in the constructor.
 */
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Crypto;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Infrastructure.Interface.Services
{
    public class CertStoreAdapter : PropertyChangedObject
    {
        public CertStoreAdapter(X509Certificate2 cert)
        {
            AdaptedItem = cert;
        }

        public string SubjectFullName { get { return Helper.GetFioFromNameComponent(AdaptedItem.Subject); } }
        public string IssuerFullName { get { return Helper.GetFioFromNameComponent(AdaptedItem.Issuer); } }
        public string SerialNumber { get { return AdaptedItem.SerialNumber; } }
        public string Thumbprint { get { return AdaptedItem.Thumbprint; } }
        public System.DateTime NotBefore { get { return AdaptedItem.NotBefore; } }
        public System.DateTime NotAfter { get { return AdaptedItem.NotAfter; } }
        public X509Certificate2 AdaptedItem { get; private set; }
    }
}
