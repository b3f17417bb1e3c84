/*
 * Declares the callback shape for installing an X509 certificate into a named store.
 */
#region Using Directives

using System.Security.Cryptography.X509Certificates;

#endregion

namespace LANBEREL.Edo.LogicLayer.Update.Activities
{
    public delegate void CertificateInstallDelegate( X509Certificate2 x509cert, string storeName );
}
