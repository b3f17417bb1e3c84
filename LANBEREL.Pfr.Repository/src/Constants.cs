using System.Security.Cryptography;

namespace LANBEREL.Pfr.Repository
{
    /// <summary>
    /// Постоянные формата транспортных пакетов обмена с ПФР
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Имя файла описания пакета
        /// </summary>
        public const string PackageDescriptionFileName = "!description.xml";

        /// <summary>
        /// Имя файла подписи описания пакета
        /// </summary>
        public const string PackageDescriptionSignFileName = "!description.sig";

        /// <summary>
        /// Идентификатор системы-отправителя пакетов
        /// </summary>
        public const string DefaultSenderSystemName = "LANBEREL";

        /// <summary>
        /// Шаблон имени файла пакета: {0} - идентификатор в формате ПФР
        /// </summary>
        public const string PackageContentFileNameTemplate = "{0}.bin";

        /// <summary>
        /// Дата-время с часовым поясом, например 2024-01-31T10:15:00+03:00
        /// </summary>
        public const string DateTimeFormatString = "yyyy-MM-ddTHH:mm:sszzz";

        public const string DateTimeFormatStringRegExp =
            @"^(?<year>\d{4})-(?<month>\d{2})-(?<day>\d{2})T(?<hour>\d{2}):(?<min>\d{2}):(?<sec>\d{2})";

        /// <summary>
        /// ГОСТ Р 34.11-94
        /// </summary>
        public static readonly Oid DigestAlgorithmOid = new Oid("1.2.643.2.2.9");

        /// <summary>
        /// ГОСТ Р 34.10-2001
        /// </summary>
        public static readonly Oid SignatureAlgorithmOid = new Oid("1.2.643.2.2.19");
    }
}
