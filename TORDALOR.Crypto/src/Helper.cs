using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using TORDALOR.Crypto.FZ63;
using TORDALOR.Crypto.Intls;
using TORDALOR.Crypto.Properties;
using TORDALOR.Crypto.Services.CertificateProviders;
using TORDALOR.Crypto.Services.CertificateSignatureProviders.PrivateKey;

namespace TORDALOR.Crypto
{
    /// <summary>
    /// Разбор имен владельца и издателя сертификата и подпись для аутентификации на серверах.
    /// Значения из строки имени возвращаются как записаны (кавычки не снимаются); отсутствующий
    /// компонент - пустая строка.
    /// </summary>
    public static partial class Helper
    {
        private static readonly string[] SurnameKeys = { "SN", "SURNAME" };
        private static readonly string[] GivenNameKeys = { "G", "GN", "GIVENNAME" };
        private static readonly string[] InnKeys = { "INN", "ИНН", "OID." + Oids.INN.Id, Oids.INN.Id };

        /// <summary>
        /// Фамилия, имя и отчество из имени (SN и G, иначе CN), например "Иванов Иван Иванович".
        /// </summary>
        public static string GetFioFromNameComponent(this string name)
        {
            string surname = GetFirstComponent(name, SurnameKeys);
            if (surname.Length == 0) return GetNameComponent(name, "CN");
            return (surname + " " + GetFirstComponent(name, GivenNameKeys)).Trim();
        }

        /// <summary>
        /// Компонент строки имени ("CN=..., O=..."); <paramref name="component"/> - краткое имя
        /// атрибута (CN, T, O...) или OID, в том числе в виде "OID.x.y.z".
        /// </summary>
        public static string GetNameComponent(this string name, string component)
        {
            return GetFirstComponent(name, new[] { component, "OID." + component });
        }

        /// <summary>
        /// Значение атрибута имени по OID.
        /// </summary>
        public static string GetNameComponent(X500DistinguishedName name, string oid)
        {
            var values = X509Name.GetInstance(Asn1Object.FromByteArray(name.RawData)).GetValueList(new DerObjectIdentifier(oid));
            return values.Count > 0 ? (string)values[0] : string.Empty;
        }

        /// <summary>
        /// ИНН из строки имени как записан (у юридического лица - с ведущими нулями до 12 цифр).
        /// </summary>
        public static string GetInnFromNameComponent(this string name)
        {
            return GetFirstComponent(name, InnKeys);
        }

        /// <summary>
        /// ИНН владельца: ИНН юридического лица (10 цифр), если он указан, иначе ИНН, у
        /// которого отброшены два ведущих нуля дополнения юридического лица.
        /// </summary>
        public static string GetInnFromCertificate(X509Certificate2 certificate)
        {
            string innLe = GetSubjectComponentBouncyCastle(certificate, Oids.INNLE.Id);
            if (innLe.Length > 0) return innLe;

            string inn = GetSubjectComponentBouncyCastle(certificate, Oids.INN.Id);
            return inn.Length == 12 && inn.StartsWith("00", StringComparison.Ordinal) ? inn.Substring(2) : inn;
        }

        /// <summary>
        /// Атрибут имени владельца по OID.
        /// </summary>
        public static string GetSubjectComponentBouncyCastle(X509Certificate2 certificate, string oid)
        {
            return GetNameComponent(certificate.SubjectName, oid);
        }

        /// <summary>
        /// Наименование владельца: O, иначе CN.
        /// </summary>
        public static string GetSubjectName(X509Certificate2 certificate)
        {
            string organization = GetNameComponent(certificate.Subject, "O");
            return organization.Length > 0 ? organization : GetNameComponent(certificate.Subject, "CN");
        }

        /// <summary>
        /// Подписывает данные (с текущей позиции) ключом сертификата из хранилища "Личные" с
        /// отпечатком <paramref name="thumbprint"/> (пробелы между байтами допускаются):
        /// подпись PKCS #1 над SHA-256, в <paramref name="pPublicKey"/> - открытый ключ.
        /// </summary>
        public static byte[] SignUni(string thumbprint, Stream data, out byte[] pPublicKey)
        {
            var location = Settings.Default.StoreLocation;
            var certificate = StoreCertificateProvider.Find(thumbprint, "My", location);
            if (certificate == null) throw new CertificateNotFoundException(StoreCertificateProvider.NormalizeThumbprint(thumbprint), "My");

            byte[] content;
            using (var buffer = new MemoryStream())
            {
                data.CopyTo(buffer);
                content = buffer.ToArray();
            }

            var signature = PrivateKeySignatureProvider.SignData(certificate, content, Algorithms.Sha256.Value);
            pPublicKey = certificate.GetPublicKey();
            return signature;
        }

        private static string GetFirstComponent(string name, IEnumerable<string> keys)
        {
            if (string.IsNullOrEmpty(name)) return string.Empty;
            foreach (var part in SplitName(name))
            {
                int equals = part.IndexOf('=');
                if (equals <= 0) continue;
                string key = part.Substring(0, equals).Trim();
                if (keys.Any(k => string.Equals(k, key, StringComparison.OrdinalIgnoreCase))) return part.Substring(equals + 1).Trim();
            }
            return string.Empty;
        }

        /// <summary>
        /// Делит имя на компоненты по ',', ';' и '+' вне кавычек; символ после '\' не делит.
        /// </summary>
        private static IEnumerable<string> SplitName(string name)
        {
            int start = 0;
            bool quoted = false;
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                if (c == '\\') i++;
                else if (c == '"') quoted = !quoted;
                else if (!quoted && (c == ',' || c == ';' || c == '+'))
                {
                    yield return name.Substring(start, i - start);
                    start = i + 1;
                }
            }
            yield return name.Substring(start);
        }
    }
}
