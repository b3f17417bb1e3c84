using System.Text.RegularExpressions;

namespace LANBEREL.Tax.Repository.FileNames
{
    /// <summary>
    /// Рассылка налогового органа спецоператору: получатель - трёхсимвольный код спецоператора,
    /// отправитель - налоговый орган, который и считается кодом назначения маршрута.
    /// </summary>
    public class DistributionFromTaxToSpecopFileName : ExchangeFileName
    {
        public static readonly Regex Pattern = CreatePattern(@"[a-z]{2}_RASSYL[a-z\d.]*", @"[a-z\d]{3}", TaxOfficeSender);

        private DistributionFromTaxToSpecopFileName(Match match)
            : base(match)
        {
            SpecOperator = SpecOperatorTaxFileNamePart.Parce(Recipient);
            TargetTaxCode = ParseCode(Sender);
        }

        public SpecOperatorTaxFileNamePart SpecOperator { get; private set; }

        /// <summary>
        /// Null, если имя не соответствует формату.
        /// </summary>
        public static ITaxName TryParse(string fileName)
        {
            var match = MatchName(Pattern, fileName);
            return match.Success ? new DistributionFromTaxToSpecopFileName(match) : null;
        }
    }
}
