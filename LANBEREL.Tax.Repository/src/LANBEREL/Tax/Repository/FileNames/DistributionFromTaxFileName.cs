using System.Text.RegularExpressions;

namespace LANBEREL.Tax.Repository.FileNames
{
    /// <summary>
    /// Рассылка налогового органа абонентам (подтип документа начинается с RASSYL), отправитель - налоговый орган.
    /// </summary>
    public class DistributionFromTaxFileName : ExchangeFileName
    {
        public static readonly Regex Pattern = CreatePattern(@"[a-z]{2}_RASSYL[a-z\d.]*", TaxOfficeRecipient, TaxOfficeSender);

        private DistributionFromTaxFileName(Match match)
            : base(match)
        {
        }

        /// <summary>
        /// Null, если имя не соответствует формату.
        /// </summary>
        public static ITaxName TryParse(string fileName)
        {
            var match = MatchName(Pattern, fileName);
            return match.Success ? new DistributionFromTaxFileName(match) : null;
        }
    }
}
