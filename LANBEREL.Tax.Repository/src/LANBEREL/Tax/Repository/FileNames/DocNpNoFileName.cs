using System.Text.RegularExpressions;

namespace LANBEREL.Tax.Repository.FileNames
{
    /// <summary>
    /// Документ налогоплательщика для налогового органа (префикс ON_DOCNPNO).
    /// </summary>
    public class DocNpNoFileName : ExchangeFileName
    {
        public static readonly Regex Pattern = CreatePattern(@"ON_DOCNPNO", TaxOfficeRecipient, TaxpayerSender);

        private DocNpNoFileName(Match match)
            : base(match)
        {
        }

        /// <summary>
        /// Null, если имя не соответствует формату.
        /// </summary>
        public static ITaxName TryParse(string fileName)
        {
            var match = MatchName(Pattern, fileName);
            return match.Success ? new DocNpNoFileName(match) : null;
        }
    }
}
