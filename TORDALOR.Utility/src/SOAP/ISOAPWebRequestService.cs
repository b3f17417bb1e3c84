using System.Xml;

namespace TORDALOR.Utility.SOAP
{
    /// <summary>
    /// Отправка SOAP-запросов по HTTP.
    /// </summary>
    public interface ISOAPWebRequestService
    {
        /// <summary>
        /// Отправляет конверт <paramref name="soap"/> методом POST на адрес <paramref name="url"/> с
        /// заголовком SOAPAction <paramref name="soapAction"/> и возвращает конверт ответа.
        /// </summary>
        /// <exception cref="SOAPException">Сервер ответил ошибкой (например, SOAP Fault с кодом 500).</exception>
        /// <exception cref="System.Net.WebException">Сервер недоступен или не прислал ответа.</exception>
        XmlDocument SendSoapRequest(XmlDocument soap, string url, string soapAction);
    }
}
