using System.Text.RegularExpressions;

namespace LANBEREL.Tax.Repository.FileNames
{
    /// <summary>
    /// Документ налогового органа с любым префиксом, отправитель - налоговый орган.
    /// </summary>
    public class DocumentFileName : ExchangeFileName
    {
        public static readonly Regex Pattern = CreatePattern(@"[a-z]{2}_[a-z\d.]+", TaxOfficeRecipient, TaxOfficeSender);

        private DocumentFileName(Match match)
            : base(match)
        {
        }

        /// <summary>
        /// Null, если имя не соответствует формату.
        /// </summary>
        public static ITaxName TryParse(string fileName)
        {
            var match = MatchName(Pattern, fileName);
            return match.Success ? new DocumentFileName(match) : null;
        }
    }
}
