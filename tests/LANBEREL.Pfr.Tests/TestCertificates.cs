/*
 * Replaces the certificate store lookups with two in-memory lists: the own certificates, which
 * hold private keys for signing and decrypting, and the address book of recipients. Lookups return
 * the first certificate that matches by thumbprint or by issuer and serial number, or null if none
 * does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Pfr.Tests
{
    /// <summary>
    /// A certificate locator that finds the test certificates in memory instead of the Windows store.
    /// </summary>
    internal class MemoryCertificateLocator : CertificateLocator
    {
        /// <summary>
        /// Copied with ToList when the locator is built, so later changes to the source sequences
        /// do not affect it.
        /// </summary>
        private readonly List<X509Certificate2> _my;
        private readonly List<X509Certificate2> _addressBook;

        public MemoryCertificateLocator(IEnumerable<X509Certificate2> my, IEnumerable<X509Certificate2> addressBook)
        {
            _my = my.ToList();
            _addressBook = addressBook.ToList();
        }

        public override X509Certificate2 FindAddressBookCert(string thumbprint)
        {
            return _addressBook.FirstOrDefault(c => c.Thumbprint == thumbprint);
        }

        public override X509Certificate2 FindAddressBookCert(X509IssuerSerial issuerSerial)
        {
            return _addressBook.FirstOrDefault(c => Matches(c, issuerSerial));
        }

        public override X509Certificate2 FindMyCert(string thumbprint)
        {
            return _my.FirstOrDefault(c => c.Thumbprint == thumbprint);
        }

        /// <summary>
        /// The throwIfMoreThanOne flag is ignored here: duplicates never throw, and the first match
        /// wins.
        /// </summary>
        public override X509Certificate2 FindMyCert(X509IssuerSerial issuerSerial, bool throwIfMoreThanOne = true)
        {
            return _my.FirstOrDefault(c => Matches(c, issuerSerial));
        }

        /// <summary>
        /// The store name and location are ignored, and every certificate goes into the address
        /// book, where later address book lookups will find it.
        /// </summary>
        public override void PutCertificateIntoStore(X509Certificate2 cert, string storeName, StoreLocation storeLocation)
        {
            _addressBook.Add(cert);
        }

        /// <summary>
        /// The serial number is compared without regard to case, and the issuer name must match
        /// exactly as a string, with no normalization of the distinguished name.
        /// </summary>
        private static bool Matches(X509Certificate2 certificate, X509IssuerSerial issuerSerial)
        {
            return string.Equals(certificate.SerialNumber, issuerSerial.SerialNumber, StringComparison.OrdinalIgnoreCase)
                   && certificate.Issuer == issuerSerial.IssuerName;
        }
    }
}
