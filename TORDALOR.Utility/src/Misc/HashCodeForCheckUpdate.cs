using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace TORDALOR.Utility.Misc
{
    /// <summary>
    /// Контрольные суммы сведений, которые клиент сравнивает с суммами, присланными сервером, чтобы
    /// понять, изменились ли сведения на сервере (и нужно ли их обновить).
    /// Сумма - MD5 от UTF-8 строки, составленной из значений через символ-разделитель U+001F
    /// (null - пустое значение, сертификат - его отпечаток в верхнем регистре); целочисленная
    /// сумма - первые четыре байта MD5 (little-endian), строковая - MD5 в шестнадцатеричном виде.
    /// </summary>
    public static class HashCodeForCheckUpdate
    {
        private const char Separator = '\u001F';

        /// <summary>
        /// MD5 от UTF-8 представления строки (16 байт); null - как пустая строка.
        /// </summary>
        public static byte[] GetStringHashCodeBytes(string value)
        {
            using (var md5 = MD5.Create())
            {
                return md5.ComputeHash(Encoding.UTF8.GetBytes(value ?? string.Empty));
            }
        }

        /// <summary>
        /// Сумма сведений о контрагенте: идентификатор абонента, ИНН, КПП, адрес электронной почты,
        /// ОГРН и части юридического адреса.
        /// </summary>
        public static string GetHashCodeForContractingParty(string abonentIdentifier, string inn, string kpp, string email, string ogrn,
            string index, string region, string area, string city, string inhabitedLocality, string street, string home,
            string housing, string apartment)
        {
            byte[] hash = GetStringHashCodeBytes(Join(abonentIdentifier, inn, kpp, email, ogrn,
                index, region, area, city, inhabitedLocality, street, home, housing, apartment));
            return BitConverter.ToString(hash).Replace("-", string.Empty);
        }

        /// <summary>
        /// Сумма сведений о почтовом сервере ФСС: адрес электронной почты и сертификат.
        /// </summary>
        public static int GetHashCodeForPribevioPostServer(string email, X509Certificate2 certificate)
        {
            return GetInt32Hash(email, Thumbprint(certificate));
        }

        /// <summary>
        /// Сумма сведений об отделении ФСС: отпечаток его сертификата.
        /// </summary>
        public static int GetHashCodeForPribevioDepartment(string certificateThumbprint)
        {
            return GetInt32Hash(NormalizeThumbprint(certificateThumbprint));
        }

        /// <summary>
        /// Сумма настроек подключения к Росстату: ИНН организации и код ОКПО.
        /// </summary>
        public static int GetHashCodeForFsgsConnection(string inn, string okpo)
        {
            return GetInt32Hash(inn, okpo);
        }

        /// <summary>
        /// Сумма сведений о почтовом сервере Росстата: адрес электронной почты, наименование и
        /// сертификат.
        /// </summary>
        public static int GetHashCodeForFsgsPostServer(string email, string name, X509Certificate2 certificate)
        {
            return GetInt32Hash(email, name, Thumbprint(certificate));
        }

        /// <summary>
        /// Сумма сведений о территориальном органе Росстата: адрес электронной почты, часовой пояс,
        /// версия пакета, режим работы и сертификаты (отпечатки по возрастанию, так что порядок
        /// сертификатов не влияет на сумму).
        /// </summary>
        public static int GetHashCodeForFsgsDepartment(string email, short? timeZone, byte packageVersion, int? workMode,
            IEnumerable<X509Certificate2> certificates)
        {
            var thumbprints = (certificates ?? Enumerable.Empty<X509Certificate2>())
                .Select(Thumbprint)
                .OrderBy(t => t, StringComparer.Ordinal);
            return GetInt32Hash(email,
                timeZone.HasValue ? timeZone.Value.ToString(CultureInfo.InvariantCulture) : null,
                packageVersion.ToString(CultureInfo.InvariantCulture),
                workMode.HasValue ? workMode.Value.ToString(CultureInfo.InvariantCulture) : null,
                string.Join(",", thumbprints));
        }

        private static int GetInt32Hash(params string[] values)
        {
            return BitConverter.ToInt32(GetStringHashCodeBytes(Join(values)), 0);
        }

        private static string Join(params string[] values)
        {
            return string.Join(Separator.ToString(), values.Select(v => v ?? string.Empty));
        }

        private static string Thumbprint(X509Certificate2 certificate)
        {
            return certificate == null ? null : NormalizeThumbprint(certificate.Thumbprint);
        }

        private static string NormalizeThumbprint(string thumbprint)
        {
            return thumbprint == null ? null : thumbprint.Replace(" ", string.Empty).ToUpperInvariant();
        }
    }
}
