using System.Text.RegularExpressions;

namespace LANBEREL.Tax.Repository.FileNames
{
    /// <summary>
    /// Письмо налогового органа (подтип документа начинается с PISMO), отправитель - налоговый орган.
    /// </summary>
    public class LetterFromTaxFileName : ExchangeFileName
    {
        public static readonly Regex Pattern = CreatePattern(@"[a-z]{2}_PISMO[a-z\d.]*", TaxOfficeRecipient, TaxOfficeSender);

        private LetterFromTaxFileName(Match match)
            : base(match)
        {
        }

        /// <summary>
        /// Null, если имя не соответствует формату.
        /// </summary>
        public static ITaxName TryParse(string fileName)
        {
            var match = MatchName(Pattern, fileName);
            return match.Success ? new LetterFromTaxFileName(match) : null;
        }
    }
}
