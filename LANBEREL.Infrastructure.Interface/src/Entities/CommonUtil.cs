using System;
using System.Reflection;
using TORDALOR.Crypto;
using TORDALOR.Crypto.FZ63;
using TORDALOR.Utility.Misc;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Класс, для хранения различных методов с общим функционалом для всех модулей.
    /// </summary>
    public static class CommonUtil
    {
        /// <summary>
        /// Приводит дату к границам заданного диапазона.
        /// </summary>
        /// <example>
        /// Пример-ассерт:
        /// Debug.Assert(new DateTime(2010, 6, 17).Normalize(new DateTime(2010, 4, 12), new DateTime(2010, 5, 23)) == new DateTime(2010, 5, 23));
        /// </example>
        public static DateTime Normalize(this DateTime date, DateTime start, DateTime end)
        {
            // Swapped bounds give the same result: clamping to (May 23, Apr 12) acts like (Apr 12,
            // May 23).
            if (start > end) // Если границы перепутаны, меняем их местами.
            {
                var dateTime = start;
                start = end;
                end = dateTime;
            }

            // Both bounds are inclusive; a date equal to a bound is returned as it is.
            if (date < start)
            {
                return start;
            }
            if (date > end)
            {
                return end;
            }
            return date;
        }

        /// <summary>
        /// Возвращает номер версии приложения 
        /// </summary>
        public static string GetProductVersion()
        {
            // Uses the entry assembly, so the version is that of the host executable, not this
            // library.
            var pInfo = new ProductInfo(Assembly.GetEntryAssembly());
            return pInfo.Version.ToString();
        }

        /// <summary>
        /// Определяет, что запрос поступил от одного из наших пользователей.
        /// На данный момент для этого проверяется IssuerName
        /// </summary>
        public static bool IsOurCert(System.Security.Cryptography.X509Certificates.X509Certificate2 cert)
        {
            var issuerName = cert.IssuerName;
            // Reads the OGRN component of the issuer name; the result is true only on an exact
            // string match with the constant below.
            var ogrnSenderFromCert = Helper.GetNameComponent(issuerName, Oids.OGRN.Id);
            return ogrnSenderFromCert == "1086731015172";
        }
    }
}
