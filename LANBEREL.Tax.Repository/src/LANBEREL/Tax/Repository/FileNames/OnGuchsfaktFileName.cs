using System.Text.RegularExpressions;

namespace LANBEREL.Tax.Repository.FileNames
{
    /// <summary>
    /// Файл налогоплательщика для налогового органа с префиксом ON_GUCHSFAKT.
    /// </summary>
    public class OnGuchsfaktFileName : ExchangeFileName
    {
        public static readonly Regex Pattern = CreatePattern(@"ON_GUCHSFAKT", TaxOfficeRecipient, TaxpayerSender);

        private OnGuchsfaktFileName(Match match)
            : base(match)
        {
        }

        /// <summary>
        /// Null, если имя не соответствует формату.
        /// </summary>
        public static OnGuchsfaktFileName TryParse(string fileName)
        {
            var match = MatchName(Pattern, fileName);
            return match.Success ? new OnGuchsfaktFileName(match) : null;
        }
    }
}
