using System;
using System.Net;

namespace TORDALOR.Utility.SOAP
{
    /// <summary>
    /// Ответ SOAP-сервера с кодом ошибки HTTP (обычно SOAP Fault).
    /// </summary>
    public class SOAPException : Exception
    {
        public SOAPException(string message, string soapContent, HttpStatusCode statusCode, Exception innerException)
            : base(message, innerException)
        {
            SOAPContent = soapContent;
            StatusCode = statusCode;
        }

        /// <summary>
        /// Текст ответа сервера (конверт с SOAP Fault).
        /// </summary>
        public string SOAPContent { get; private set; }

        /// <summary>
        /// Код ответа HTTP.
        /// </summary>
        public HttpStatusCode StatusCode { get; private set; }
    }
}
