/*
 * Totals the contributions a company reported on its РСВ-1 forms across all of its pension
 * document exchanges. Each exchange yields at most one form, taken from its first transaction,
 * with the newest form type preferred. The form is parsed by the layout of its year, and the
 * accrued totals are added into a single nullable sum.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Entities.RSV2013;
using LANBEREL.Pfr.LogicLayer.Entities.RSV2014;
using LANBEREL.Pfr.LogicLayer.Entities.RSV2015;
using LANBEREL.Pfr.Repository.Enums;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    /// <summary>
    /// Sums the pension and medical insurance contributions accrued since the start of the period
    /// (line 110 of section 1: pension insurance, the additional tariffs and medical insurance) over
    /// the РСВ-1 of each pension exchange, found in its first transaction as the PFR and PRIBEVIO
    /// risk analysis finds it; an exchange without a РСВ-1 of 2013-2015 gives no figure.
    /// </summary>
    internal class PfrCalculator
    {
        /// <summary>
        /// The result stays null when no exchange has a readable РСВ-1, so null means "no data" and
        /// is kept apart from a real total of zero.
        /// </summary>
        public double? Calculate(IEnumerable<IDocumentExchange> exchanges)
        {
            double? sum = null;
            foreach (var exchange in exchanges)
            {
                // First() throws InvalidOperationException on an exchange with no transactions,
                // and that exception ends the whole calculation.
                var documents = exchange.Transactions.First().Documents;
                // The null-coalescing chain picks the 2015 form if present, else the 2014 form,
                // else the 2013 form, so only one form per exchange is ever counted.
                var рсв1 = documents.FirstOrDefault(x => x.DocumentType == PFRDocumentType.RSV_1_2015)
                           ?? documents.FirstOrDefault(x => x.DocumentType == PFRDocumentType.RSV_1_2014)
                           ?? documents.FirstOrDefault(x => x.DocumentType == PFRDocumentType.RSV_1_2013);
                if (рсв1 == null || рсв1.Content == null)
                    continue;

                // The content stream is rewound so that parsing starts at its beginning even if
                // the stream was read earlier.
                рсв1.Content.Position = 0;
                switch (рсв1.DocumentType)
                {
                    case PFRDocumentType.RSV_1_2015:
                        var н2015 = RSV12015_0700_01.Create(рсв1.Content).ПачкаВходящихДокументов.РАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2015
                            .Раздел1РасчетПоНачисленнымУплаченным2014.НачисленоСначалаРасчетногоПериода.ВсегоСначалаРасчетногоПериода;
                        // For example, with no sum yet and a 2015 form carrying 1000 OPS, 0 and 0
                        // on the extra tariffs and 200 OMS, the sum becomes 1200.
                        sum = (sum ?? 0) + (double)(н2015.СтраховыеВзносыОПС + н2015.ВзносыПоДопТарифу1 + н2015.ВзносыПоДопТарифу2_18 + н2015.СтраховыеВзносыОМС);
                        break;
                    case PFRDocumentType.RSV_1_2014:
                        var н2014 = RSV12014_0700_01.Create(рсв1.Content).ПачкаВходящихДокументов.РАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2014
                            .Раздел1РасчетПоНачисленнымУплаченным2014.НачисленоСначалаРасчетногоПериода2014.ВсегоСначалаРасчетногоПериода2014;
                        sum = (sum ?? 0) + (double)(н2014.СтраховыеВзносыОПС + н2014.ВзносыПоДопТарифу1 + н2014.ВзносыПоДопТарифу2_18 + н2014.СтраховыеВзносыОМС);
                        break;
                    // Only the 2013 type can reach this branch, because the form was selected by
                    // one of exactly three types.
                    default:
                        var н2013 = RSV12013_0700_01.Create(рсв1.Content).ПачкаВходящихДокументов.РАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_СВ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_НАЧИНАЯ_С_2013_ГОДА
                            .Раздел1РасчетПоНачисленнымУплаченным.НачисленоСначалаРасчетногоПериода2013.ВсегоСначалаРасчетногоПериода2013;
                        // The 2013 layout splits pension contributions into insurance and funded
                        // parts, so five fields are added here instead of four.
                        sum = (sum ?? 0) + (double)(н2013.ОПСстраховаяЧасть + н2013.ОПСнакопительнаяЧасть + н2013.ОПСстраховаяЧастьПоДопТар1
                                                    + н2013.ОПСстраховаяЧастьПоДопТар2 + н2013.СтраховыеВзносыОМС);
                        break;
                }
            }
            return sum;
        }
    }
}
