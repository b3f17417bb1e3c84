/*
 * Joins the ФНС, ПФР and ФСС results and adds group totals: the tax groups are int?, while the
 * contributions and the grand total are double?.
 */
using FinancialAnalysis.LogicLayer.Shared;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    public interface ИРезультатНалоговогоАнализа : ИРезультатАнализаФНС, ИРезультатАнализаПФР, ИРезультатАнализаФСС
    {
        int? Налоги { get; }

        int? СпециальныеНалоги { get; }

        int? РегиональныеНалоги { get; }

        int? МестныеНалоги { get; }

        double? СтраховыеВзносы { get; }

        double? Всего { get; }
    }
}
