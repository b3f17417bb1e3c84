using System.Xml;

namespace TORDALOR.Utility.SOAP
{
    /// <summary>
    /// Создание SOAP-конвертов версии 1.1.
    /// </summary>
    public class SOAPFactory : ISOAPFactory
    {
        /// <summary>
        /// Пространство имен конверта SOAP 1.1.
        /// </summary>
        public const string EnvelopeNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>
        /// Конверт вида &lt;soapenv:Envelope&gt;&lt;soapenv:Header/&gt;&lt;soapenv:Body/&gt;&lt;/soapenv:Envelope&gt;.
        /// Пробельные символы документа сохраняются (PreserveWhitespace), чтобы вложенное в Body
        /// содержимое подписывалось и передавалось без изменений.
        /// </summary>
        public XmlDocument CreateSoap()
        {
            var document = new XmlDocument { PreserveWhitespace = true };
            var envelope = document.CreateElement("soapenv", "Envelope", EnvelopeNamespace);
            envelope.AppendChild(document.CreateElement("soapenv", "Header", EnvelopeNamespace));
            envelope.AppendChild(document.CreateElement("soapenv", "Body", EnvelopeNamespace));
            document.AppendChild(envelope);
            return document;
        }
    }
}
