/*
 * Splits an exchange file name into Inn, Kpp, TaxCode, RelayTaxCode, Prefix, RelayInn and
 * RelayKpp. Parse tries four regular expressions in turn, and the first one that matches is used.
 * The first pattern is general. The second and third only accept fixed 2-NDFL prefixes. The fourth
 * is for IV, KV or UU prefixes and allows an empty tax code. Valid then tells callers whether the
 * required parts were found.
 */
namespace LANBEREL.Tax.Transport.Misc
{
    using System;
    using System.Text.RegularExpressions;

    public struct FileNameParts
    {
        public readonly string Inn;
        public readonly string Kpp;
        public readonly string TaxCode;
        public readonly string RelayTaxCode;
        public readonly string Prefix;
        public readonly string RelayInn;
        public readonly string RelayKpp;

        public FileNameParts(string inn, string kpp,
            string taxCode, string relayTaxCode, string prefix, string relayInn = "", string relayKpp = "")
        {
            Inn = inn;
            Kpp = kpp;
            TaxCode = taxCode;
            RelayTaxCode = relayTaxCode;
            Prefix = prefix;
            RelayInn = relayInn;
            RelayKpp = relayKpp;
        }

        /// <summary>
        /// Kpp and the relay Inn and Kpp are not required, because a 10- or 12-digit number gives
        /// no Kpp and many names carry no relay number.
        /// </summary>
        public bool Valid()
        {
            return !String.IsNullOrEmpty(Inn) &&
                !String.IsNullOrEmpty(TaxCode) &&
                !String.IsNullOrEmpty(RelayTaxCode) &&
                !String.IsNullOrEmpty(Prefix);
        }

        /// <summary>
        /// The middle number can be a relay inn+kpp (19 digits), a relay inn (10 to 12 digits) or a
        /// relay tax code (3 to 4 digits). After it come the owner's number, the tax code and an
        /// 8-digit group.
        /// </summary>
        static readonly Regex fileNameRe1 = new Regex(
            @"^(?<prefix>\w+_\w+|\w+_\w+_\w+|\w+_[\w\.]+)_(?<innkppOrRelayTaxCode>\d{19}|\d{10,12}|\d{3,4})_(?<innkpp>\d{19}|\d{10,12})_(?<taxCode>\w{3,4})_\d{8}_.+",
            RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// In this pattern the tax code comes before the owner number and there is no relay group,
        /// so RelayTaxCode falls back to TaxCode.
        /// </summary>
        static readonly Regex fileNameRe2 = new Regex(
            @"^(?<prefix>(prot|reestr)_no_ndfl2)_(?<taxCode>\w{3,4})(_\w{3,4})?_(?<innkpp>\d{19}|\d{12})_\d{8}_.+",
            RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);

        static readonly Regex fileNameRe3 = new Regex(
            @"^(?<prefix>прот_доход_2ндфл)_(?<taxCode>\w{3,4})(_\w{3,4})?_(?<innkpp>\d{19}|\d{12})_\d{8}_.+",
            RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// Because of the empty alternative in taxCode, names with no tax code still match; TaxCode
        /// is then empty and Valid returns false.
        /// </summary>
        static readonly Regex fileNameRe4 = new Regex(
            @"^(?<prefix>(IV|KV|UU)+_\w+|(IV|KV|UU)_\w+_\w+|(IV|KV|UU)_[\w\.]+)_(?<innkppOrRelayTaxCode>\d{19}|\d{10,12}|\d{3,4})_(?<innkpp>\d{19}|\d{10,12})_(?<taxCode>\w{3,4}|)?_\d{8}_.+",
            RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// Разбирает имя файла обмена на составные части
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static FileNameParts Parse(string fileName)
        {
            // Every part starts empty, so a name that matches no pattern yields a struct whose
            // Valid returns false.
            string inn = string.Empty;
            string kpp = string.Empty;
            string taxCode = string.Empty;
            string relayTaxCode = string.Empty;
            string prefix = string.Empty;
            string relayInn = string.Empty;
            string relayKpp = string.Empty;

            // The order matters: a name that several patterns accept is split by the earliest one.
            Match match = fileNameRe1.Match(fileName);
            if (!match.Success)
            {
                match = fileNameRe2.Match(fileName);
                if (!match.Success)
                    match = fileNameRe3.Match(fileName);
            }
            if (!match.Success)
            {
                match = fileNameRe4.Match(fileName);
            }
            if (match.Success)
            {
                inn = match.Groups["innkpp"].Value ?? "";
                // A 19-digit value such as 1234567890123456789 becomes Inn 1234567890 and Kpp
                // 123456789. Values of 10 or 12 digits stay whole as Inn.
                if (inn.Length > 12)
                {
                    kpp = inn.Substring(10);
                    inn = inn.Substring(0, 10);
                }

                taxCode = match.Groups["taxCode"].Value ?? "";
                // RelayTaxCode defaults to the file's own tax code. Only a 4-digit middle group
                // replaces it; a 3-digit group is ignored.
                relayTaxCode = taxCode;
                var innKppOrRelayTaxCode = match.Groups["innkppOrRelayTaxCode"].Value ?? "";

                if (innKppOrRelayTaxCode.Length > 4)
                {
                    if (innKppOrRelayTaxCode.Length > 12)
                    {
                        relayKpp = innKppOrRelayTaxCode.Substring(10);
                        relayInn = innKppOrRelayTaxCode.Substring(0, 10);
                    }
                    else
                        relayInn = innKppOrRelayTaxCode;
                }
                else if (innKppOrRelayTaxCode.Length == 4) relayTaxCode = innKppOrRelayTaxCode;
                
                // Underscores are removed, so a prefix "AB_CD" is stored as "ABCD".
                prefix = (match.Groups["prefix"].Value ?? "").Replace("_", "");
            }

            return new FileNameParts(inn, kpp, taxCode, relayTaxCode, prefix, relayInn, relayKpp);
        }
    }
}
