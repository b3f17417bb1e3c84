/*
 * Parses and builds names of XML information-request files. The pattern matches the whole name,
 * TryParse also checks that the date is a real calendar date, and the public constructor holds the
 * parts. ToString writes them back with four-digit codes and a yyyyMMdd date. TryParse returns
 * null on any failure, and Parse turns that into a FormatException.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace LANBEREL.Tax.Repository.FileNames
{
    /// <summary>
    /// Имя XML-файла информационного запроса вида R_T_A_K_O_GGGGMMDD_N.xml (IU_ZAPR_...): префикс и
    /// подпрефикс, код налогового органа, через который передаётся запрос (A, 0000 — нет),
    /// код конечного получателя (K, 0000 — нет), отправитель, дата и идентификатор файла.
    /// </summary>
    public class XmlQueryFileName : ITaxName
    {
        /// <summary>
        /// The subprefix may contain letters, digits and dots but no underscore, so the first
        /// underscore after it ends it. The sender is either a ten-digit INN followed by a
        /// nine-character KPP, or a twelve-digit INN on its own. The name must end in .xml, in any
        /// case.
        /// </summary>
        public static readonly Regex Pattern = new Regex(
            @"^(?<prefix>[a-z]{2})_(?<subprefix>[a-z\d.]+)_(?<relay>\d{4})_(?<target>\d{4})_(?:(?<inn>\d{10})(?<kpp>\d{4}[a-z\d]{2}\d{3})|(?<inn>\d{12}))_(?<date>\d{8})_(?<guid>[a-z\d-]{1,36})\.xml$",
            RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);

        /// <summary>
        /// The target code comes before the relay code here, the reverse of their order in the file
        /// name. A null kpp is stored as empty.
        /// </summary>
        public XmlQueryFileName(string prefix, string subPrefix, string inn, string kpp, int targetTaxCode, int relayTaxCode,
            DateTime date, string guid)
        {
            Prefix = prefix;
            SubPrefix = subPrefix;
            Inn = inn;
            Kpp = kpp ?? string.Empty;
            TargetTaxCode = targetTaxCode;
            RelayTaxCode = relayTaxCode;
            Date = date;
            Guid = guid;
        }

        public string Prefix { get; private set; }
        public string SubPrefix { get; private set; }
        public string Inn { get; private set; }
        public string Kpp { get; private set; }
        public int TargetTaxCode { get; private set; }
        public int RelayTaxCode { get; private set; }
        /// <summary>
        /// Unlike the other parts, the date can be changed after construction, and ToString picks
        /// up the new value.
        /// </summary>
        public DateTime Date { get; set; }
        public string Guid { get; private set; }

        public static XmlQueryFileName Parse(string fileName)
        {
            var name = TryParse(fileName);
            if (name == null)
                throw new FormatException(string.Format(Resources.ErrWrongXmlTaxFileNameFormat, fileName));
            return name;
        }

        /// <summary>
        /// Null, если имя не соответствует формату (в том числе при недопустимой дате).
        /// </summary>
        public static XmlQueryFileName TryParse(string fileName)
        {
            var match = fileName == null ? Match.Empty : Pattern.Match(fileName);
            DateTime date;
            // The regex only checks for eight digits. TryParseExact rejects a value such as
            // "20101301", so a name with an impossible date gives null.
            if (!match.Success || !DateTime.TryParseExact(match.Groups["date"].Value, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return null;

            var kpp = match.Groups["kpp"];
            // An individual's name has no kpp group, so Kpp is stored as empty.
            return new XmlQueryFileName(match.Groups["prefix"].Value, match.Groups["subprefix"].Value, match.Groups["inn"].Value,
                kpp.Success ? kpp.Value : string.Empty,
                int.Parse(match.Groups["target"].Value, CultureInfo.InvariantCulture),
                int.Parse(match.Groups["relay"].Value, CultureInfo.InvariantCulture),
                date, match.Groups["guid"].Value);
        }

        public override string ToString()
        {
            // INN and KPP are written with nothing between them, so an empty Kpp leaves only the
            // INN. Codes are padded, so a relay of 0 is written as "0000".
            return string.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2:0000}_{3:0000}_{4}{5}_{6:yyyyMMdd}_{7}.xml",
                Prefix, SubPrefix, RelayTaxCode, TargetTaxCode, Inn, Kpp, Date, Guid);
        }
    }
}
