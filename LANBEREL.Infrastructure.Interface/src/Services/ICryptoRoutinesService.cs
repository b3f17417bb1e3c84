/*
 * Declares helpers for certificates and X.500 names. It reads one component from a distinguished
 * name, given either as an X500DistinguishedName or as a string, and compares certificates,
 * issuer-serial pairs and OIDs for equality. GetIssuerSerialFromCertificate turns a certificate
 * into the issuer-serial form that the other comparisons and CertificateSuitsIssuerSerials accept.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
namespace LANBEREL.Infrastructure.Interface.Services
{


    public interface ICryptoRoutinesService
    {

        string GetNameComponent(X500DistinguishedName name, string component);
        string GetNameComponent(string name, string component);
        bool CompareCertificates(X509Certificate2 Certificate1, X509Certificate2 Certificate2);
        /// <summary>
        /// Same comparison as the two-argument overload, plus a flag for whether private keys are
        /// part of the match.
        /// </summary>
        bool CompareCertificates(X509Certificate2 Certificate1, X509Certificate2 Certificate2, bool ComparePrivateKeys);
        bool CompareIssuerSerials(X509IssuerSerial X509IssuerSerial1, X509IssuerSerial X509IssuerSerial2);
        bool CompareIssuerSerials(X509Certificate2 Certificate, X509IssuerSerial X509IssuerSerial);
        X509IssuerSerial GetIssuerSerialFromCertificate(X509Certificate2 Certificate);
        bool CompareOids(Oid Oid1, Oid Oid2);
        /// <summary>
        /// Matches one certificate against a whole set of issuer-serial references in a single
        /// call.
        /// </summary>
        bool CertificateSuitsIssuerSerials(X509Certificate2 Certificate, IEnumerable<X509IssuerSerial> IssuerSerials);

    }
}
