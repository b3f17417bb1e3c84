/*
 * Reads ION settings from the tax settings service on every call. The address setting becomes a
 * region-to-address map, which is used both to pick the server for a tax authority code and to
 * list configured regions. The subject setting is a list of substrings matched against
 * certificates in the current user's address-book store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Tax.LogicLayer.Services;

namespace LANBEREL.Tax.LogicLayer.IonOnline
{
    /// <summary>
    /// Настройки ИОН ОН: адреса серверов по регионам ("77=host:port;50=host2") и субъекты
    /// сертификатов, которыми подписаны ответы.
    /// </summary>
    public class IonOnlineInfoService : IIonOnlineInfoService
    {
        private const string AddressesSetting = "tax:IonOnlineAddresses";
        private const string CertificateSubjectsSetting = "tax:IonOnlineCertificateSubjects";
        private readonly ITaxSettingsService _settings;

        public IonOnlineInfoService(ITaxSettingsService settings)
        {
            _settings = settings;
        }

        /// <summary>
        /// Регион - первые две цифры кода налогового органа; null, если регион не настроен.
        /// </summary>
        public IIonAddressInfo GetIONOnlineAddressForTax(string taxCode)
        {
            if (string.IsNullOrEmpty(taxCode) || taxCode.Length < 2)
                return null;
            int region;
            // The region comes from the first two characters: for "7701" it is 77. A non-numeric
            // prefix yields null.
            if (!int.TryParse(taxCode.Substring(0, 2), out region))
                return null;

            string address;
            if (!GetAddresses().TryGetValue(region, out address))
                return null;

            var uri = new Uri(address.Contains("://") ? address : "https://" + address);
            return new IonAddressInfo(uri.GetLeftPart(UriPartial.Scheme) + uri.Host, uri.IsDefaultPort ? null : uri.Port.ToString());
        }

        public X509Certificate2 GetInspectionCertificateAny(IonInspectionCertificateQuery IonQuery)
        {
            var subjects = Split(_settings.GetSetting<string>(CertificateSubjectsSetting), ';');
            if (subjects.Length == 0)
                return null;

            var store = new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser);
            // With OpenExistingOnly, a missing store raises an exception instead of being created.
            store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
            try
            {
                var now = DateTime.Now;
                // Only certificates valid at the current local time are considered. The first
                // whose subject contains any configured substring, ignoring case, is returned.
                return store.Certificates.Cast<X509Certificate2>()
                    .Where(c => c.NotBefore <= now && c.NotAfter >= now)
                    .FirstOrDefault(c => subjects.Any(s => c.Subject.IndexOf(s, StringComparison.OrdinalIgnoreCase) >= 0));
            }
            finally
            {
                store.Close();
            }
        }

        public string[] GetIonOnlineRegionCodes()
        {
            // Keys are padded to two digits, so region 7 is listed as "07".
            return GetAddresses().Keys.Select(k => k.ToString("00")).ToArray();
        }

        private IDictionary<int, string> GetAddresses()
        {
            var result = new Dictionary<int, string>();
            foreach (var entry in Split(_settings.GetSetting<string>(AddressesSetting), ';'))
            {
                var parts = entry.Split(new[] { '=' }, 2);
                int region;
                // Entries without "=", with a non-numeric or non-positive region, or with an empty
                // address are skipped. A repeated region keeps its last address.
                if (parts.Length == 2 && int.TryParse(parts[0].Trim(), out region) && region > 0 && parts[1].Trim().Length > 0)
                    result[region] = parts[1].Trim();
            }
            return result;
        }

        private static string[] Split(string value, char separator)
        {
            return (value ?? string.Empty).Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
        }
    }
}
