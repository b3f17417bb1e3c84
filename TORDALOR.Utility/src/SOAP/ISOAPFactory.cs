using System.Xml;

namespace TORDALOR.Utility.SOAP
{
    /// <summary>
    /// Создание SOAP-конвертов.
    /// </summary>
    public interface ISOAPFactory
    {
        /// <summary>
        /// Новый пустой конверт SOAP 1.1 (Envelope с пустыми Header и Body).
        /// </summary>
        XmlDocument CreateSoap();
    }
}
