/*
 * Shared parsing for exchange file names of the form prefix_relay_recipient_sender_date_id. A
 * derived class builds its own Regex with CreatePattern from its allowed prefix, recipient and
 * sender fragments. It matches a name with MatchName, and passes a successful Match to the
 * protected constructor, which copies the named groups into properties. ToString gives back the
 * text exactly as it was matched.
 */
using System.Globalization;
using System.Text.RegularExpressions;

namespace LANBEREL.Tax.Repository.FileNames
{
    /// <summary>
    /// Общая часть имён файлов обмена вида R_T_A_K_O_GGGGMMDD_N[.расширение]: префикс R_T, код
    /// налогового органа, через который передаётся файл (A), получатель (K), отправитель (O), дата и
    /// идентификатор файла. Наследник задаёт допустимые префикс, получателя и отправителя.
    /// </summary>
    public abstract class ExchangeFileName : ITaxName
    {
        /// <summary>Отправитель - налоговый орган (четырёхзначный код).</summary>
        protected const string TaxOfficeSender = @"\d{4}";

        /// <summary>Отправитель - организация (ИНН и КПП) или физическое лицо (ИНН).</summary>
        protected const string TaxpayerSender = @"\d{10}\d{4}[a-z\d]{2}\d{3}|\d{12}";

        /// <summary>
        /// Recipient fragment for a tax office: four digits, the same as TaxOfficeSender.
        /// </summary>
        protected const string TaxOfficeRecipient = @"\d{4}";

        /// <summary>
        /// Whole matched text, kept only so that ToString can return it with its original casing
        /// and extension.
        /// </summary>
        private readonly string _fileName;

        /// <summary>
        /// Precondition: the match must have succeeded. On a failed Match the relay group is empty,
        /// and int.Parse then throws FormatException. Date is kept as the raw eight digits; this
        /// constructor does no calendar check.
        /// </summary>
        protected ExchangeFileName(Match match)
        {
            _fileName = match.Value;
            Prefix = match.Groups["prefix"].Value;
            Recipient = match.Groups["target"].Value;
            Sender = match.Groups["sender"].Value;
            Date = match.Groups["date"].Value;
            Guid = match.Groups["guid"].Value;
            // The relay group is always exactly four digits, so the parse gives 0 to 9999 and
            // cannot overflow.
            RelayTaxCode = int.Parse(match.Groups["relay"].Value, CultureInfo.InvariantCulture);
            // The recipient fragment is chosen by the derived class and may not be a four-digit
            // code, so ParseCode is used instead of int.Parse. The setter is protected so a
            // derived class can overwrite the value.
            TargetTaxCode = ParseCode(Recipient);
        }

        public string Prefix { get; private set; }
        public string Recipient { get; private set; }
        public string Sender { get; private set; }
        public string Date { get; private set; }
        public string Guid { get; private set; }
        public int RelayTaxCode { get; private set; }
        public int TargetTaxCode { get; protected set; }

        /// <summary>
        /// The fragments are inserted as raw regex text inside named groups. An alternation such as
        /// TaxpayerSender therefore stays inside its group. The doubled braces keep {4} and {8} as
        /// quantifiers through string.Format. The id is 1 to 36 letters, digits or hyphens, and any
        /// single \w+ extension is optional. Matching ignores case.
        /// </summary>
        protected internal static Regex CreatePattern(string prefix, string recipient, string sender)
        {
            return new Regex(
                string.Format(@"^(?<prefix>{0})_(?<relay>\d{{4}})_(?<target>{1})_(?<sender>{2})_(?<date>\d{{8}})_(?<guid>[a-z\d-]{{1,36}})(?:\.\w+)?$", prefix, recipient, sender),
                RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);
        }

        protected static Match MatchName(Regex pattern, string fileName)
        {
            // A null name becomes Match.Empty, whose Success is false, so the caller sees "no
            // match" and Regex.Match never gets null.
            return fileName == null ? Match.Empty : pattern.Match(fileName);
        }

        /// <summary>
        /// Returns 0 for anything that is not a plain non-negative integer that fits in an int.
        /// </summary>
        protected static int ParseCode(string code)
        {
            int result;
            // NumberStyles.None allows no sign or whitespace. For example "7701" gives 7701, while
            // a 12-digit taxpayer number is larger than int.MaxValue, fails to parse, and gives 0.
            return int.TryParse(code, NumberStyles.None, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        public override string ToString()
        {
            return _fileName;
        }
    }
}
