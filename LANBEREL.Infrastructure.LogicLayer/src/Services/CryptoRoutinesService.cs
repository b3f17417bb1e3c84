/*
 * Provides comparison helpers for certificates, issuer-serial pairs and OIDs, plus a lookup of one
 * component in a distinguished-name string. A certificate is checked against an issuer-serial pair
 * by first turning it into one through GetIssuerSerialFromCertificate, so both sides compare as
 * plain issuer and serial strings. CertificateSuitsIssuerSerials builds on this to test a
 * certificate against a whole list.
 */
using LANBEREL.Infrastructure.Interface.Services;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Infrastructure.LogicLayer.Services
{
    public class CryptoRoutinesService : ICryptoRoutinesService
    {
        public string GetNameComponent(X500DistinguishedName name, string component)
        {
            return GetNameComponent(name.Name, component);
        }

        /// <summary>
        /// Finds the first occurrence of the component followed by '=' and returns the text up to
        /// the next comma, without trimming. Example: for "CN=Test, O=Org", component "CN" gives
        /// IndexOf 0 and Substring(3) = "Test, O=Org", which is split to "Test"; component "O"
        /// gives "Org". A missing component gives an empty string.
        /// </summary>
        public string GetNameComponent(string name, string component)
        {
            component += "=";
            if (name.IndexOf(component) < 0)
                return String.Empty;
            else
                return name.Substring(name.IndexOf(component) + component.Length).Split(',')[0];
        }

        public bool CompareCertificates(X509Certificate2 Certificate1, X509Certificate2 Certificate2)
        {
            return CompareCertificates(Certificate1, Certificate2, true);
        }

        /// <summary>
        /// Identity here means the issuer string plus the serial number string. When
        /// ComparePrivateKeys is set, a public-only copy and a copy with a private key count as
        /// different. The two-argument overload always compares private keys.
        /// </summary>
        public bool CompareCertificates(X509Certificate2 Certificate1, X509Certificate2 Certificate2, bool ComparePrivateKeys)
        {
            return (Certificate1.Issuer == Certificate2.Issuer &&
                    Certificate1.SerialNumber == Certificate2.SerialNumber &&
                    (!ComparePrivateKeys || Certificate1.HasPrivateKey == Certificate2.HasPrivateKey));
        }

        /// <summary>
        /// Both fields must be equal as ordinal strings, so any difference in case or spacing in
        /// the issuer name counts as a mismatch.
        /// </summary>
        public bool CompareIssuerSerials(X509IssuerSerial X509IssuerSerial1, X509IssuerSerial X509IssuerSerial2)
        {
            if (X509IssuerSerial1.IssuerName == X509IssuerSerial2.IssuerName &&
                X509IssuerSerial1.SerialNumber == X509IssuerSerial2.SerialNumber)
                return true;
            return false;
        }

        public bool CompareIssuerSerials(X509Certificate2 Certificate, X509IssuerSerial X509IssuerSerial)
        {
            return CompareIssuerSerials(GetIssuerSerialFromCertificate(Certificate), X509IssuerSerial);
        }

        public X509IssuerSerial GetIssuerSerialFromCertificate(X509Certificate2 Certificate)
        {
            return new X509IssuerSerial()
            {
                IssuerName = Certificate.Issuer,
                SerialNumber = Certificate.SerialNumber
            };
        }

        /// <summary>
        /// Both the dotted value and the friendly name must match exactly.
        /// </summary>
        public bool CompareOids(Oid Oid1, Oid Oid2)
        {
            return Oid1.Value == Oid2.Value && Oid1.FriendlyName == Oid2.FriendlyName;
        }

        /// <summary>
        /// A null list means no restriction and accepts every certificate, while an empty list
        /// accepts none.
        /// </summary>
        public bool CertificateSuitsIssuerSerials(X509Certificate2 Certificate, IEnumerable<X509IssuerSerial> IssuerSerials)
        {
            if (IssuerSerials == null)
                return true;
            else
            {
                foreach (var IssuerSerial in IssuerSerials)
                    if (CompareIssuerSerials(Certificate, IssuerSerial))
                        return true;
                return false;
            }
        }
    }
}
