/*
 * Parses and builds names of text-format report files: sender INN, with a KPP for organisations,
 * then the relay code, target code, year and counter, with a .txt extension. TryParse returns null
 * on a mismatch and Parse throws instead. Both build the object through the public constructor,
 * and ToString writes the name back in the same layout. Prefix plus Counter plus Suffix always
 * equals ToString().
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace LANBEREL.Tax.Repository.FileNames
{
    /// <summary>
    /// Имя файла отчётности текстового формата: отправитель (ИНН и КПП организации или ИНН
    /// физического лица), код налогового органа, через который передаётся файл, код конечного
    /// получателя, отчётный год и порядковый номер файла, например
    /// 7701234567770101001_7701_7702_2010_1.txt.
    /// </summary>
    public class TextTaxFileName : ITaxName
    {
        /// <summary>
        /// The inn group is defined in both branches, which .NET allows. Ten digits must be
        /// followed by a nine-character KPP; twelve digits stand alone. The counter has at most
        /// nine digits, so it always fits in an int. The .txt extension is required, in any case.
        /// </summary>
        public static readonly Regex Pattern = new Regex(
            @"^(?:(?<inn>\d{10})(?<kpp>\d{4}[a-z\d]{2}\d{3})|(?<inn>\d{12}))_(?<relay>\d{4})_(?<target>\d{4})_(?<year>\d{4})_(?<counter>\d{1,9})\.txt$",
            RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);

        /// <summary>
        /// When isIndividual is true the kpp argument is thrown away and Kpp becomes empty.
        /// </summary>
        public TextTaxFileName(string inn, string kpp, int relayTaxCode, int targetTaxCode, int year, int counter, bool isIndividual)
        {
            Inn = inn;
            Kpp = isIndividual ? string.Empty : kpp;
            RelayTaxCode = relayTaxCode;
            TargetTaxCode = targetTaxCode;
            Year = year;
            Counter = counter;
            IsIndividual = isIndividual;
        }

        public string Inn { get; private set; }
        public string Kpp { get; private set; }
        public int RelayTaxCode { get; private set; }
        public int TargetTaxCode { get; private set; }
        public int Year { get; private set; }
        public int Counter { get; private set; }
        public bool IsIndividual { get; private set; }

        /// <summary>
        /// Часть имени до порядкового номера файла.
        /// </summary>
        public string Prefix
        {
            get
            {
                // Codes and year are zero-padded to four digits; for example relay 77 becomes
                // "0077". The result ends with the underscore that comes before the counter.
                return string.Format(CultureInfo.InvariantCulture, "{0}{1}_{2:0000}_{3:0000}_{4:0000}_",
                    Inn, IsIndividual ? string.Empty : Kpp, RelayTaxCode, TargetTaxCode, Year);
            }
        }

        /// <summary>
        /// Часть имени после порядкового номера файла.
        /// </summary>
        public string Suffix
        {
            get { return ".txt"; }
        }

        /// <summary>
        /// Same as TryParse, but a mismatch becomes a FormatException whose text includes the
        /// rejected name.
        /// </summary>
        public static TextTaxFileName Parse(string fileName)
        {
            var name = TryParse(fileName);
            if (name == null)
                throw new FormatException(string.Format(Resources.ErrWrongTxtTaxFileNameFormat, fileName));
            return name;
        }

        public static TextTaxFileName TryParse(string fileName)
        {
            // A null name is treated as a mismatch instead of being passed to Regex.Match.
            var match = fileName == null ? Match.Empty : Pattern.Match(fileName);
            if (!match.Success)
                return null;

            var kpp = match.Groups["kpp"];
            // An individual is recognised by the kpp group not taking part in the match. For
            // example, "7701234567770101001_7701_7702_2010_1.txt" gives INN 7701234567, KPP
            // 770101001, relay 7701, target 7702, year 2010, counter 1, and not an individual.
            return new TextTaxFileName(match.Groups["inn"].Value, kpp.Success ? kpp.Value : string.Empty,
                int.Parse(match.Groups["relay"].Value, CultureInfo.InvariantCulture),
                int.Parse(match.Groups["target"].Value, CultureInfo.InvariantCulture),
                int.Parse(match.Groups["year"].Value, CultureInfo.InvariantCulture),
                int.Parse(match.Groups["counter"].Value, CultureInfo.InvariantCulture), !kpp.Success);
        }

        public override string ToString()
        {
            // The counter is written without padding, so a parsed "007" comes back as "7". The
            // round trip keeps the values but not always the exact text.
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}_{2:0000}_{3:0000}_{4:0000}_{5}.txt",
                Inn, IsIndividual ? string.Empty : Kpp, RelayTaxCode, TargetTaxCode, Year, Counter);
        }
    }
}
