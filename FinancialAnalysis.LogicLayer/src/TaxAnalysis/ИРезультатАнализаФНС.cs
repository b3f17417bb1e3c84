/*
 * ФНС part of the tax result, with one nullable integer per tax or levy. These amounts are whole
 * numbers, while the ПФР and ФСС parts use double? figures.
 */
namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    public interface ИРезультатАнализаФНС
    {
        int? НалогНаПрибыльОрганизаций { get; }

        int? НДС { get; }

        int? НДФЛ { get; }

        int? НДПИ { get; }

        int? УСН { get; }

        int? ЕСХН { get; }

        int? ЕНВД { get; }

        int? ТранспортныйНалог { get; }

        int? НалогНаИгорныйБизнес { get; }

        int? НалогНаИмущество { get; }

        int? ЗемельныйНалог { get; }

        int? ТорговыйСбор { get; }
    }
}
