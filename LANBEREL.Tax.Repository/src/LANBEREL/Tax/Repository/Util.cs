/*
 * Static helpers for the repository: recognising a tax file name by trying each known name parser,
 * finding a certificate by thumbprint, making compact GUID strings and checking seven-digit codes.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;


using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.Utility.Extensions;
using TORDALOR.Crypto;

namespace LANBEREL.Tax.Repository
{
    public static class Util
    {
        public static ITaxName CreateTaxName(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return null;

            // The parsers run left to right, and the first non-null result wins. A name that two
            // parsers accept goes to the earlier one, and if none accepts it, null is returned.
            var name = XmlTaxFileName.TryParse(fileName) ?? TextTaxFileName.TryParse(fileName) ?? AlcoholTaxFileName.TryParse(fileName) ?? 
                LetterFromTaxFileName.TryParse(fileName) ?? DistributionFromTaxFileName.TryParse(fileName) ?? DistributionFromTaxToSpecopFileName.TryParse(fileName) ??
                DocumentFileName.TryParse(fileName)??
                new NoticeOfClarificationFileName().TryParse(fileName) ?? DocNpNoFileName.TryParse(fileName);

            return name;
        }

        public static X509Certificate2 FindCertificate(string thumbprint, string storeName)
        {
            thumbprint.NotNullEmpty("thumbprint");
            storeName.NotNullEmpty("storeName");
            return CertificateStore.GetCertificate(thumbprint, storeName.Equals("my", StringComparison.InvariantCultureIgnoreCase), true);
        }

        public static string NewGuid()
        {
            // Dropping the hyphens leaves 32 lowercase hex characters.
            return Guid.NewGuid().ToString().Replace("-", "").ToLower();
        }

        public static bool IsKnd(string target)
        {
            if (string.IsNullOrEmpty(target))
            {
                return false;
            }

            // Requires exactly seven digits. For example, "1151078" passes and "1151078_registry"
            // fails.
            return Regex.IsMatch(target, @"^\d{7}$");
        }
    }
}
