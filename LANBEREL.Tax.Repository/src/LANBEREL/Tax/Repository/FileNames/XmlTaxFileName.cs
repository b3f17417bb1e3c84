using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace LANBEREL.Tax.Repository.FileNames
{
    /// <summary>
    /// Имя XML-файла налогоплательщика вида R_T_A_K_O_GGGGMMDD_N.xml: тип и подтип документа, код
    /// налогового органа, через который передаётся файл (A), код конечного получателя (K),
    /// отправитель (ИНН и КПП организации или ИНН физического лица), дата и идентификатор файла.
    /// </summary>
    public class XmlTaxFileName : ITaxName
    {
        public static readonly Regex Pattern = new Regex(
            @"^(?<type>[a-z]{2})_(?<subtype>[a-z\d.]+)_(?<relay>\d{4})_(?<target>\d{4})_(?:(?<inn>\d{10})(?<kpp>\d{4}[a-z\d]{2}\d{3})|(?<inn>\d{12}))_(?<date>\d{8})_(?<guid>[a-z\d-]{1,36})\.xml$",
            RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);

        public XmlTaxFileName(string taxType, string taxSubtype, string inn, string kpp, int relayTaxCode, int targetTaxCode,
            DateTime date, string guid, bool isIndividual)
        {
            TaxType = taxType;
            TaxSubtype = taxSubtype;
            Inn = inn;
            Kpp = isIndividual ? string.Empty : kpp;
            RelayTaxCode = relayTaxCode;
            TargetTaxCode = targetTaxCode;
            Date = date;
            Guid = guid;
            IsIndividual = isIndividual;
        }

        public string TaxType { get; private set; }
        public string TaxSubtype { get; private set; }
        public string Inn { get; private set; }
        public string Kpp { get; private set; }
        public int RelayTaxCode { get; private set; }
        public int TargetTaxCode { get; private set; }
        public DateTime Date { get; private set; }
        public string Guid { get; private set; }
        public bool IsIndividual { get; private set; }

        /// <summary>
        /// Справка 2-НДФЛ (тип NO, подтип NDFL2).
        /// </summary>
        public bool IsNdfl2
        {
            get { return TaxType == "NO" && TaxSubtype == "NDFL2"; }
        }

        /// <summary>
        /// Справка 2-НДФЛ нового формата (тип NO, подтип NDFL2 с уточнением через точку).
        /// </summary>
        public bool IsNdfl2NewFormat
        {
            get { return TaxType == "NO" && TaxSubtype.StartsWith("NDFL2."); }
        }

        /// <summary>
        /// Выписка (тип VO).
        /// </summary>
        public bool IsStatement
        {
            get { return TaxType == "VO"; }
        }

        /// <summary>
        /// Имя файла раздела (приложения) декларации по НДС: тип NO, подтип NDS.N (NDS.8, NDS.81, NDS.9, ...).
        /// </summary>
        public static bool IsNdsPart(string fileName)
        {
            var name = TryParse(fileName);
            return name != null && name.TaxType == "NO" && name.TaxSubtype.StartsWith("NDS.");
        }

        public static XmlTaxFileName Parse(string fileName)
        {
            var name = TryParse(fileName);
            if (name == null)
                throw new FormatException(string.Format(Resources.ErrWrongXmlTaxFileNameFormat, fileName));
            return name;
        }

        /// <summary>
        /// Null, если имя не соответствует формату (в том числе при недопустимой дате).
        /// </summary>
        public static XmlTaxFileName TryParse(string fileName)
        {
            var match = fileName == null ? Match.Empty : Pattern.Match(fileName);
            DateTime date;
            if (!match.Success || !DateTime.TryParseExact(match.Groups["date"].Value, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return null;

            var kpp = match.Groups["kpp"];
            return new XmlTaxFileName(match.Groups["type"].Value, match.Groups["subtype"].Value, match.Groups["inn"].Value,
                kpp.Success ? kpp.Value : string.Empty,
                int.Parse(match.Groups["relay"].Value, CultureInfo.InvariantCulture),
                int.Parse(match.Groups["target"].Value, CultureInfo.InvariantCulture),
                date, match.Groups["guid"].Value, !kpp.Success);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2:0000}_{3:0000}_{4}{5}_{6:yyyyMMdd}_{7}.xml",
                TaxType, TaxSubtype, RelayTaxCode, TargetTaxCode, Inn, IsIndividual ? string.Empty : Kpp, Date, Guid);
        }
    }
}
