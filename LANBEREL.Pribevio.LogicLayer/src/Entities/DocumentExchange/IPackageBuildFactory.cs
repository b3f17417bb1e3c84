/*
 * Builds an outgoing exchange package from a document's data stream by signing the data and then
 * encrypting it for the recipients into resultPackage. PackageBuildFactory picks the builder by
 * document type. The two registry types get builders that put the XML into a SOAP Body, mark that
 * Body with a wsu Id and sign it through the GOST crypto service with the company CEO certificate.
 * Every other type gets a builder that makes a CMS signature with the passed signer certificates.
 * All three builders then keep only the recipient certificates valid at this moment, throw a
 * LogicLayerException when none remain, and CMS-encrypt the signed bytes for them.
 */
using System.IO;
using GostCryptography.Services;
using LANBEREL.Pribevio.DAL.Entities;
using TORDALOR.Utility.SOAP;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Pribevio.LogicLayer.Infrastructure;
using Path = System.IO.Path;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using LANBEREL.Resources.Pribevio;
using LANBEREL.Utility.Streams;
using System;
using TORDALOR.Crypto;
using System.Xml;
using System.Linq;
using System.Text.RegularExpressions;
namespace LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange
{
    public class PackageBuildFactory : IPackageBuildFactory
    {

        private IGostCryptoService _gostCryptoService;
        private ISOAPFactory _soapFactory;
        public PackageBuildFactory(IGostCryptoService gostCryptoService, ISOAPFactory soapFactory)
        {
            _gostCryptoService = gostCryptoService;
            _soapFactory = soapFactory;
        }

        /// <summary>
        /// The exchange is passed only to the registry builders, because their signer certificate
        /// and actor identifier come from its Connection.
        /// </summary>
        public IPackageBuilder GetBuilderFor(IDocument document, IDocumentExchange _documentExchange)
        {
            switch (document.Type)
            {
                case DocumentType.PovedRegistry:
                    return new PovedPackageBuilder(_gostCryptoService, _soapFactory, _documentExchange);
                case DocumentType.IncentivePaymentsRegistry:
                    return new IncentivePaymentsRegistryPackageBuilder(_gostCryptoService, _soapFactory, _documentExchange);
                default:
                    return new PackageBuilder();
            }
        }
    }

    public class IncentivePaymentsRegistryPackageBuilder : IPackageBuilder
    {
        #region private fields
        private IGostCryptoService _gostCryptoService;
        private ISOAPFactory _soapFactory;
        private IDocumentExchange _documentExchange;
        #endregion
        public IncentivePaymentsRegistryPackageBuilder(IGostCryptoService gostCryptoService, ISOAPFactory soapFactory , IDocumentExchange documentExchange)
        {
            _gostCryptoService = gostCryptoService;
            _soapFactory = soapFactory;
            _documentExchange = documentExchange;
        }

        /// <summary>
        /// inputData must hold one XML document; it is parsed whole and its root element is
        /// imported into the SOAP Body.
        /// </summary>
        public void BuildPackage(Stream inputData, X509Certificate2Collection signerCerts, X509Certificate2Collection recipientCerts, Stream resultPackage)
        {
            using (var tempBody = StreamLocator.GetTempStream(inputData.Length))
            {
                XmlDocument xml = new XmlDocument();
                xml.Load(inputData);
                var toSignSoap = _soapFactory.CreateSoap();
                var body = toSignSoap.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0];
                // The Id attribute is in the WS-Security utility namespace; its value "body" is
                // handed to SignSoap below as the reference to the element being signed.
                var id = toSignSoap.CreateAttribute("Id", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd");
                id.Value = "body";
                body.Attributes.Append(id);
                body.AppendChild(toSignSoap.ImportNode(xml.DocumentElement, true));
                // SignSoap's result replaces the envelope, so the signed version is saved. The
                // actor identifier ends with the OGRN value parsed from the CEO certificate
                // subject: for a subject "CN=X, ОГРН=123", GetCertFiledProperties yields {CN: X,
                // ОГРН: 123}, giving ".../actor/mo/123".
                toSignSoap = _gostCryptoService.SignSoap(toSignSoap,
                new[]{new SignerInfo()
                {
                    Certificate = this._documentExchange.Connection.Company.CeoCertificate,
                    Identifier = string.Format("http://eln.pribevio.ru/actor/mo/{0}", this.GetCertFiledProperties(
                        this._documentExchange.Connection.Company.CeoCertificate.Subject
                        ).GetValueAs<string,string>("ОГРН"))

                }}, id.Value);
                toSignSoap.Save(tempBody);
                // Saving leaves the stream at its end; rewinding makes CMS.Encrypt read the signed
                // envelope from its first byte.
                tempBody.Position = 0;
                // Получаем действительные сертификаты для шифрования
                var actualCertificates = GetActualToNowDateCertificates(recipientCerts);
                // Expired and not-yet-valid recipient certificates have been dropped; if none
                // remain, nothing is written to resultPackage and the call fails.
                if (actualCertificates.Count == 0)
                    throw new LogicLayerException(Text.ErrorNoHaveActualEncryptCert);

                CMS.Encrypt(new X509Certificate2Collection(actualCertificates.ToArray()), tempBody, resultPackage);
            }
        }
        /// <summary>
        /// Получает список действительных сертификатов
        /// </summary>
        private List<X509Certificate2> GetActualToNowDateCertificates(X509Certificate2Collection collection)
        {
            var result = new List<X509Certificate2>();
            foreach (var certificate in collection)
            {
                // Both bounds are inclusive and compared with local time, which is the time
                // X509Certificate2 uses for NotBefore and NotAfter.
                if (certificate.NotAfter >= DateTime.Now && certificate.NotBefore <= DateTime.Now)
                    result.Add(certificate);
            }

            return result;
        }

        /// <summary>
        /// Parses a subject such as `CN=X, OGRN=1` into pairs, splitting only on ", " outside
        /// quotes. A comma without a following space inside a value stays part of that value. For a
        /// repeated key the first value is kept.
        /// </summary>
        private IDictionary<string, string> GetCertFiledProperties(string certField)
        {
            // A null or empty subject yields null, not an empty dictionary.
            if (string.IsNullOrEmpty(certField))
                return null;

            // A ", " splits only when an even number of quotes follows it to the end. For CN=X,
            // O="A, B", OGRN=1 the comma inside "A, B" has one quote after it and stays, giving
            // three parts: CN=X, O="A, B" and OGRN=1.
            return Regex.Split(certField, ", (?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)")
                .Where(s => s.Contains('='))
                .GroupBy(s => s.Substring(0, s.IndexOf('=')))
                .ToDictionary(g => g.Key,
                              g => this.FixQuotes(g.First().Substring(g.Key.Length + 1)));
        }

        string FixQuotes(string source)
        {
            var value = source;
            // Surrounding quotes are stripped only when both ends are quotes and the value is
            // longer than one character; after that, doubled quotes collapse. For example, "x""y"
            // becomes x"y.
            if (value.Length > 1 && value.FirstOrDefault() == '"' && value.LastOrDefault() == '"')
                value = value.Substring(1, value.Length - 2);
            return value.Replace("\"\"", "\"");
        }
    }

    public class PovedPackageBuilder : IPackageBuilder
    {
        #region private fields
        private IGostCryptoService _gostCryptoService;
        private ISOAPFactory _soapFactory;
        private IDocumentExchange _documentExchange;
        #endregion
        public PovedPackageBuilder(IGostCryptoService gostCryptoService, ISOAPFactory soapFactory , IDocumentExchange documentExchange)
        {
            _gostCryptoService = gostCryptoService;
            _soapFactory = soapFactory;
            _documentExchange = documentExchange;
        }

        public void BuildPackage(Stream inputData, X509Certificate2Collection signerCerts, X509Certificate2Collection recipientCerts, Stream resultPackage)
        {
            using (var tempBody = StreamLocator.GetTempStream(inputData.Length))
            {
                XmlDocument xml = new XmlDocument();
                xml.Load(inputData);
                var toSignSoap = _soapFactory.CreateSoap();
                var body = toSignSoap.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0];
                var id = toSignSoap.CreateAttribute("Id", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd");
                id.Value = "body";
                body.Attributes.Append(id);
                body.AppendChild(toSignSoap.ImportNode(xml.DocumentElement, true));
                // The envelope is built as in the incentive-payments builder; only the actor
                // identifier differs, as it takes the connection's RegNumber instead of a
                // certificate field.
                toSignSoap = _gostCryptoService.SignSoap(toSignSoap,
                new[]{new SignerInfo()
                {
                    Certificate = _documentExchange.Connection.Company.CeoCertificate,
                    Identifier = string.Format("http://okved.pribevio.ru/actor/insurer/{0}", _documentExchange.Connection.RegNumber)
                }}, id.Value);
                toSignSoap.Save(tempBody);
                tempBody.Position = 0;

                // This uses the same validity filter as the other builders: only certificates
                // valid right now are kept, and an empty result raises a LogicLayerException.
                var actualCertificates = GetActualToNowDateCertificates(recipientCerts);
                if (actualCertificates.Count == 0)
                    throw new LogicLayerException(Text.ErrorNoHaveActualEncryptCert);

                CMS.Encrypt(new X509Certificate2Collection(actualCertificates.ToArray()), tempBody, resultPackage);
            }
        }
        /// <summary>
        /// Получает список действительных сертификатов
        /// </summary>
        private List<X509Certificate2> GetActualToNowDateCertificates(X509Certificate2Collection collection)
        {
            var result = new List<X509Certificate2>();
            foreach (var certificate in collection)
            {
                if (certificate.NotAfter >= DateTime.Now && certificate.NotBefore <= DateTime.Now)
                    result.Add(certificate);
            }

            return result;
        }
    }

    /// <summary>
    /// This is the builder for every document type not named in the factory switch; it signs the
    /// raw bytes as they are, without parsing XML.
    /// </summary>
    public class PackageBuilder : IPackageBuilder
    {
        public void BuildPackage(Stream inputData, X509Certificate2Collection signerCerts, X509Certificate2Collection recipientCerts, Stream resultPackage)
        {
            using (var tempBody = StreamLocator.GetTempStream(inputData.Length))
            {
                //строим структуру pkcs7 для входных данных
                CMS.Sign(signerCerts, inputData, tempBody);
                // CMS.Sign has written the PKCS#7 structure into tempBody; rewinding lets the
                // encryption read it from the start.
                tempBody.Position = 0;
                // Получаем действительные сертификаты для шифрования
                var actualCertificates = GetActualToNowDateCertificates(recipientCerts);
                if (actualCertificates.Count == 0)
                    throw new LogicLayerException(Text.ErrorNoHaveActualEncryptCert);

                CMS.Encrypt(new X509Certificate2Collection(actualCertificates.ToArray()), tempBody, resultPackage);
            }
        }
        /// <summary>
        /// Получает список действительных сертификатов
        /// </summary>
        private List<X509Certificate2> GetActualToNowDateCertificates(X509Certificate2Collection collection)
        {
            var result = new List<X509Certificate2>();
            foreach (var certificate in collection)
            {
                if (certificate.NotAfter >= DateTime.Now && certificate.NotBefore <= DateTime.Now)
                    result.Add(certificate);
            }

            return result;
        }
    }

    /// <summary>
    /// Фабрика для создания объекта, который умеет собирать упаковки для транзакций
    /// </summary>
    public interface IPackageBuildFactory
    {
        /// <summary>
        /// Получение обработчика упакового обмена для документа
        /// </summary>
        /// <param name="document">Документ, для которого формируется упаковка</param>
        /// <param name="exchange">Обмен, для которого создается упакока</param>
        /// <returns>Объект для создания упаковки</returns>
        IPackageBuilder GetBuilderFor(IDocument document, IDocumentExchange exchange);
    }

}
