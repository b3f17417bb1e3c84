/*
 * Shared values: a news category key, a start date, the PEM header and footer lines that enclose a
 * certificate body, and a file path length limit.
 */
using System;

namespace LANBEREL.Repository.Constants
{
    public static class GlobalConstants
    {
        public const string NEWS_CATEGORY = "SPS.Client4.News";
        public static readonly DateTime DateStartCheckQualifiedCert = new DateTime(2014, 1, 1);
        public static readonly string CertificateBodyPrefix = "-----BEGIN CERTIFICATE-----";
        public static readonly string CertificateBodyPostfix = "-----END CERTIFICATE-----";
        public static readonly int MAX_FILE_PATH_LENGTH = 259;
    }
}
