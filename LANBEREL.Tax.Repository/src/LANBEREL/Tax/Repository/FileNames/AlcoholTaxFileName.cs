using System.Text.RegularExpressions;

namespace LANBEREL.Tax.Repository.FileNames
{
    /// <summary>
    /// Файл декларации по алкогольной продукции (подтип документа начинается с ALK), отправитель - налогоплательщик.
    /// </summary>
    public class AlcoholTaxFileName : ExchangeFileName
    {
        public static readonly Regex Pattern = CreatePattern(@"[a-z]{2}_ALK[a-z\d.]*", TaxOfficeRecipient, TaxpayerSender);

        private AlcoholTaxFileName(Match match)
            : base(match)
        {
        }

        /// <summary>
        /// Null, если имя не соответствует формату.
        /// </summary>
        public static ITaxName TryParse(string fileName)
        {
            var match = MatchName(Pattern, fileName);
            return match.Success ? new AlcoholTaxFileName(match) : null;
        }
    }
}
