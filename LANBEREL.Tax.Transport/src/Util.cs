namespace LANBEREL.Tax.Transport {
    using System;
    using System.Security.Cryptography.X509Certificates;
    using LANBEREL.Utility.Extensions;
    using TORDALOR.Crypto;

    // Содержит необходимые обертки
    internal static class Util {
        public static X509Certificate2 FindCertificate(string thumbprint, string storeName) {
            thumbprint.NotNullEmpty("thumbprint");
            storeName.NotNullEmpty("storeName");
            // The flag is true only for the "MY" store, in any letter case; every other store name
            // gives false.
            return CertificateStore.GetCertificate(thumbprint, storeName.Equals("MY", StringComparison.InvariantCultureIgnoreCase), true);
        }

        public static string NewGuid() {
            // 32 lowercase hex characters with no dashes.
            return Guid.NewGuid().ToString().Replace("-", "").ToLower();
        }

        /// <summary>
        /// Разбор имени файла налогоплательщика (коды НО, ИНН, КПП); null, если имя не того вида.
        /// Имя без расширения дополняется ".xml".
        /// </summary>
        public static LANBEREL.Tax.Repository.FileNames.XmlTaxFileName CreateTaxName(string fileName) {
            return LANBEREL.Tax.Repository.FileNames.XmlTaxFileName.TryParse(fileName)
                ?? LANBEREL.Tax.Repository.FileNames.XmlTaxFileName.TryParse(fileName + ".xml");
        }
    }
}
