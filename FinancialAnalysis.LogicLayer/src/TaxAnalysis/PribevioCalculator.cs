using System.Collections.Generic;
using LANBEREL.Pribevio.DAL.Entities;
using Pribevio2013 = LANBEREL.Pribevio.LogicaLayer.Entities.PRIBEVIO4_2013;
using Pribevio2014 = LANBEREL.Pribevio.LogicaLayer.Entities.PRIBEVIO4_2014;
using Pribevio2015 = LANBEREL.Pribevio.LogicaLayer.Entities.PRIBEVIO4_2015;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    /// <summary>
    /// Sums the contributions accrued to the social insurance fund over the 4-ФСС reports: line 2 of
    /// table 1 (temporary disability and maternity) and of table 7 (accidents at work), read by the
    /// report's year as the PFR and PRIBEVIO risk analysis reads them; reports of other years give no
    /// figure.
    /// </summary>
    internal class PribevioCalculator
    {
        public double? Calculate(IEnumerable<IDocument> documents)
        {
            double? sum = null;
            foreach (var document in documents)
            {
                document.Content.Position = 0;
                switch (document.Year)
                {
                    case 2015:
                        var фсс2015 = Pribevio2015.F4ReportType.Create(document.Content);
                        sum = (sum ?? 0) + фсс2015.Раздел1.Таблица1.Строка2.Графа3.Начислено_к_уплате_страховых_взносов
                              + фсс2015.Раздел2.Таблица7.Строка2.Графа3.Начислено_к_уплате_страховых_взносов;
                        break;
                    case 2014:
                        var фсс2014 = Pribevio2014.F4ReportType.Create(document.Content);
                        sum = (sum ?? 0) + фсс2014.Раздел1.Таблица1.Строка2.Графа3.Начислено_к_уплате_страховых_взносов
                              + фсс2014.Раздел2.Таблица7.Строка2.Графа3.Начислено_к_уплате_страховых_взносов;
                        break;
                    case 2013:
                        var фсс2013 = Pribevio2013.F4ReportType.Create(document.Content);
                        sum = (sum ?? 0) + фсс2013.Раздел1.Таблица1.Строка2.Графа3.Начислено_к_уплате_страховых_взносов
                              + фсс2013.Раздел2.Таблица7.Строка2.Графа3.Начислено_к_уплате_страховых_взносов;
                        break;
                }
            }
            return sum;
        }
    }
}
