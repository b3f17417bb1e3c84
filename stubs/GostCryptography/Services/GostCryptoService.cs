// Stand-in for GostCryptography.Services (GOST XML/SOAP signing and encryption over the GOST crypto
// provider): the service and its parameters, each operation refusing with
// GostProviderNotAvailableException because no GOST provider is present.
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using GostCryptography.Base;

namespace GostCryptography.Services
{
    /// <summary>
    /// One signer of a document: the certificate whose key signs, and the actor that the signature
    /// is made for.
    /// </summary>
    public class SignerInfo
    {
        public X509Certificate2 Certificate { get; set; }

        public string Identifier { get; set; }
    }

    /// <summary>
    /// How the session key of an encrypted document is passed to its recipients.
    /// </summary>
    public interface ICryptStrategy
    {
        /// <summary>
        /// URI of the key transport algorithm.
        /// </summary>
        string KeyTransportAlgorithm { get; }
    }

    public interface ICryptStrategyFactory
    {
        ICryptStrategy GetConstKeyMethodStrategy(string keyTransportAlgorithm);
    }

    public class CryptStrategyFactory : ICryptStrategyFactory
    {
        public ICryptStrategy GetConstKeyMethodStrategy(string keyTransportAlgorithm)
        {
            return new ConstKeyMethodStrategy(keyTransportAlgorithm);
        }

        private sealed class ConstKeyMethodStrategy : ICryptStrategy
        {
            public ConstKeyMethodStrategy(string keyTransportAlgorithm)
            {
                KeyTransportAlgorithm = keyTransportAlgorithm;
            }

            public string KeyTransportAlgorithm { get; private set; }
        }
    }

    public interface IGostCryptoService
    {
        XmlDocument SignXml(XmlDocument document, SignerInfo[] signers);

        XmlDocument SignSoap(XmlDocument soap, SignerInfo[] signers, string bodyId);

        XmlDocument CryptSoap(XmlDocument soap, X509Certificate2 senderCertificate, X509Certificate2 recipientCertificate, ICryptStrategy cryptStrategy);

        XmlDocument DecryptSoap(XmlDocument soap);
    }

    /// <summary>
    /// Every operation needs the GOST provider's keys and algorithms, so each one throws
    /// GostProviderNotAvailableException.
    /// </summary>
    public class GostCryptoService : IGostCryptoService
    {
        /// <summary>
        /// soapFactory is the application's SOAP envelope factory and storeLocation the certificate
        /// store to find keys in; the stand-in builds no envelopes and opens no store, so it keeps
        /// neither and takes the factory untyped.
        /// </summary>
        public GostCryptoService(object soapFactory, StoreLocation storeLocation)
        {
        }

        public XmlDocument SignXml(XmlDocument document, SignerInfo[] signers)
        {
            throw new GostProviderNotAvailableException("Подпись XML");
        }

        public XmlDocument SignSoap(XmlDocument soap, SignerInfo[] signers, string bodyId)
        {
            throw new GostProviderNotAvailableException("Подпись SOAP-сообщения");
        }

        public XmlDocument CryptSoap(XmlDocument soap, X509Certificate2 senderCertificate, X509Certificate2 recipientCertificate, ICryptStrategy cryptStrategy)
        {
            throw new GostProviderNotAvailableException("Шифрование SOAP-сообщения");
        }

        public XmlDocument DecryptSoap(XmlDocument soap)
        {
            throw new GostProviderNotAvailableException("Расшифровка SOAP-сообщения");
        }
    }
}
