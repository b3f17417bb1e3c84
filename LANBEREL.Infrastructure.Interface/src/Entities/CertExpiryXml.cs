/*
 * Builds the certificate-expiry request document that XmlSerializer writes under the root element
 * «Запрос». The Tax and Pfr lists each hold «Абонент» items. A TaxAbonentXml carries an INN, its
 * routes and CertXml entries copied from X509Certificate2 objects. ToStream serializes the whole
 * tree into a caller-supplied stream, and HasExpired reports whether either list holds anything.
 * The constructors start every list empty rather than null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using LANBEREL.Utility;

using TORDALOR.Crypto.FZ63;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    ///<summary>
    /// Результат истечения срока действия сертификата, предназначенный для отображения в интерфейсе и для выгрузки в Xml.            
    ///</summary>
    [Serializable]
    [XmlRoot("Запрос")]
    public sealed class CertExpiryXml
    {
        [XmlArray("ИФНС")]
        [XmlArrayItem("Абонент")]
        public List<TaxAbonentXml> Tax { get; set; }


        [XmlArray("ПФР")]
        [XmlArrayItem("Абонент")]
        public List<PfrAbonentXml> Pfr { get; set; }

        public CertExpiryXml()
        {
            Tax = new List<TaxAbonentXml>();
            Pfr = new List<PfrAbonentXml>();
        }

        /// <summary>
        /// True once either list has at least one subscriber; for example, one Tax entry and an
        /// empty Pfr list gives true. It throws if a caller has set either list to null through the
        /// public setters.
        /// </summary>
        public bool HasExpired { get { return Tax.Count > 0 || Pfr.Count > 0; } }

        public void ToStream(Stream ss)
        {
            var ser = new XmlSerializer(typeof(CertExpiryXml));
            // CloseOutput = false leaves the caller's stream open after the writer is disposed, so
            // the caller can rewind or keep using it; disposing the writer at the end of the using
            // block still flushes the XML into it.
            var settings = new XmlWriterSettings { CloseOutput = false };
            using (var writer = XmlWriter.Create(ss, settings))
            {
                ser.Serialize(writer, this);
            }
        }
    }

    public sealed class TaxAbonentXml
    {
        [XmlElement("ИНН")]
        public string Inn { get; set; }

        [XmlArray("Маршруты")]
        [XmlArrayItem("Маршрут")]
        public List<TaxRouteXml> Routes { get; set; }

        [XmlArray("Сертификаты")]
        [XmlArrayItem("Сертификат")]
        public List<CertXml> Certs { get; set; }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it starts with an empty INN rather
        /// than null, and with empty route and certificate lists.
        /// </summary>
        public TaxAbonentXml() : this(string.Empty) { }

        public TaxAbonentXml(string inn)
        {
            Inn = inn;
            Routes = new List<TaxRouteXml>();
            Certs = new List<CertXml>();
        }
    }

    public sealed class TaxRouteXml
    {
        [XmlAttribute("КПП")]
        public string Kpp { get; set; }

        /// <summary>
        /// Stored as an int, so a code with leading zeros, such as 0105, is written as 105.
        /// </summary>
        [XmlAttribute("КодНО")]
        public int TaxCode { get; set; }

        [XmlAttribute("КодНОКон")]
        public int TargetTaxCode { get; set; }

        public TaxRouteXml() { }

        public TaxRouteXml(string kpp, int taxCode, int targetTaxCode)
        {
            Kpp = kpp;
            TaxCode = taxCode;
            TargetTaxCode = targetTaxCode;
        }
    }

    public sealed class CertXml
    {
        [XmlElement("Отпечаток")]
        public string Thumbprint { get; set; }

        [XmlElement("ДатаНач")]
        public string NotBefore { get; set; }

        [XmlElement("ДатаКон")]
        public string NotAfter { get; set; }

        [XmlElement("Субъект")]
        public string SubjectName { get; set; }

        [XmlElement("Владелец")]
        public string IssuerName { get; set; }

        public CertXml() { }

        public CertXml(System.Security.Cryptography.X509Certificates.X509Certificate2 cert)
        {
            Thumbprint = cert.Thumbprint;
            // Dates use the current culture's short date pattern, so the XML text depends on the
            // machine's regional settings. The thumbprint is the hex string X509Certificate2
            // produces.
            NotAfter = cert.NotAfter.ToShortDateString();
            NotBefore = cert.NotBefore.ToShortDateString();
            SubjectName = cert.Subject;
            IssuerName = cert.Issuer;
        }
    }
}
