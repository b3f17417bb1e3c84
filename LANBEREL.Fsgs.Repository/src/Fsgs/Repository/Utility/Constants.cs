using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography;
using System;
using Microsoft.Win32;
using LANBEREL.Fsgs.Repository.Packaging.Builders;

namespace LANBEREL.Fsgs.Repository.Utility
{
    public static class Constants
    {
        #region 1.1
        /// <summary>
        /// These patterns expect names with no STAT prefix and no type codes, so they do not match
        /// names built by GetPackageName.
        /// </summary>
        internal const string PackageFileNamePatternRespondentFsgs = @"^(?<sender>\d{3}-\d{3}-\d{6})_(?<recipient>\d{3}-\d{3})_[\dabcdef]{32}.zip$";
        /// <summary>
        /// The dot before "zip" is unescaped here, so it matches any character.
        /// </summary>
        internal const string PackageFileNamePatternFsgsRespondent = @"^(?<sender>\d{3}-\d{3})_(?<recipient>\d{3}-\d{3}-\d{6})_[\dabcdef]{32}.zip$";
        /// <summary>
        /// Error packages accept any word-and-hyphen recipient, because the recipient of an error
        /// may not have a fixed identifier format.
        /// </summary>
        internal const string PackageFileNamePatternFsgsError = @"^(?<sender>\d{3}-\d{3})_(?<recipient>[\w-]+)_[\dabcdef]{32}.zip$";
        /// <summary>
        /// The UUID part accepts only lowercase hex, which matches the output of ToFsgsUuid.
        /// </summary>
        internal const string PackageFileNamePatternOperatorRespondent = @"^(?<sender>[\w-]+)_(?<recipient>\d{3}-\d{3}-\d{6})_[\dabcdef]{32}.zip$"; 


        /// <summary>
        /// MIME-тип для текстового файла
        /// </summary>
        public const string MIMEContentTypeText = "text/plain";

        /// <summary>
        /// MIME-тип для xml-файла
        /// </summary>
        public const string MIMEContentTypeXML = "text/xml";
        
        /// <summary>
        /// MIME-тип для html-файла
        /// </summary>
        public const string MIMEContentTypeHTML = "text/html";

        /// <summary>
        /// Имя файла описания пакета
        /// </summary>
        public static string PackageDescriptionFileName = "packageDescription.xml";

        /// <summary>
        /// Имя файла сертификата
        /// </summary>
        public static string PackageCertificateFileName = "???";

        /// <summary>
        /// Шаблон имени файла пакета
        /// </summary>
        public static string PackageFileNameTemplate = "STAT_{0}_{1}_{2}_{3}_{4}.zip";

        /// <summary>
        /// Шаблон имени файла-контента
        /// </summary>
        public static string PackageContentFileNameTemplate = "{0}.bin";

        /// <summary>
        /// Доменная машина 'Крипто-Про'
        /// </summary>
        public static string CryptoProCryptoSystem = "Крипто-Про";

        /// <summary>
        /// Доменная машина 'Домен-К'
        /// </summary>
        public static string DomenKCryptoSystem = "Домен-К";

        /// <summary>
        /// Ключ в реестре для исследования, если установидась доменная машина 'Крипто-Про'
        /// </summary>
        public static string CryptoProRegistryKeyPath = @"SOFTWARE\Microsoft\Cryptography\Defaults\Provider Types\Type 075";

        /// <summary>
        /// Формат представления даты/времени в пакете
        /// </summary>
        public static string DateTimeFormatString = "yyyy-MM-ddTHH:mm:ss";

        /// <summary>
        /// Шаблон регулярного выражения для проверки даты на соответствие формату DateTimeFormatString
        /// </summary>
        public static string DateTimeFormatStringRegExp = "^(?<year>\\d\\d\\d\\d)-(?<month>\\d\\d)-(?<day>\\d\\d)T(?<hour>\\d\\d):(?<min>\\d\\d):(?<sec>\\d\\d)(?<shift>\\+\\d\\d:\\d\\d){0,1}$";

        /// <summary>
        /// Identifier для кодирования secret key в pkcs
        /// </summary>
        public static AlgorithmIdentifier EncodeIdentifier = new AlgorithmIdentifier(new Oid("1.2.643.2.2.21", "ГОСТ 28147-89"));

        /// <summary>
        /// OID алгоритма вычисления подписи для использования с функцией CryptSignHash
        /// </summary>
        public static Oid DigestAlgorithmOid = new Oid("1.2.643.2.2.19", "ГОСТ Р 34.10-2001");

        #endregion
        #region 2.5

        /// <summary>
        /// Kept in a separate region from the 1.1 constants above.
        /// </summary>
        public static string RespondentPrefix = "LORVITEC";
        #endregion
    }
}
