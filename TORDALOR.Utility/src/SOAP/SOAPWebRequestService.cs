using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace TORDALOR.Utility.SOAP
{
    /// <summary>
    /// Отправка SOAP 1.1 запросов по HTTP(S).
    /// </summary>
    public class SOAPWebRequestService : ISOAPWebRequestService
    {
        /// <summary>
        /// Тело запроса - конверт в UTF-8 (text/xml), SOAPAction передается в кавычках. Ответ
        /// читается с сохранением пробельных символов, чтобы его подпись и шифрованные данные
        /// остались нетронутыми. Ответ с кодом ошибки превращается в <see cref="SOAPException"/>
        /// с текстом ответа и его кодом; сбой без ответа сервера пробрасывается как есть.
        /// </summary>
        public XmlDocument SendSoapRequest(XmlDocument soap, string url, string soapAction)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Accept = "text/xml";
            request.Headers.Add("SOAPAction", "\"" + soapAction + "\"");

            using (var requestStream = request.GetRequestStream())
            using (var writer = XmlWriter.Create(requestStream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                soap.Save(writer);
            }

            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var responseStream = response.GetResponseStream())
                {
                    var result = new XmlDocument { PreserveWhitespace = true };
                    result.Load(responseStream);
                    return result;
                }
            }
            catch (WebException ex)
            {
                var errorResponse = ex.Response as HttpWebResponse;
                if (errorResponse == null)
                    throw;

                using (errorResponse)
                using (var reader = new StreamReader(errorResponse.GetResponseStream(), Encoding.UTF8))
                {
                    throw new SOAPException(ex.Message, reader.ReadToEnd(), errorResponse.StatusCode, ex);
                }
            }
        }
    }
}
