using FinancialAnalysis.LogicLayer.Shared.Enums;

namespace FinancialAnalysis.LogicLayer.FinancialSoundness
{
    /// <summary>
    /// Финансовая устойчивость
    /// </summary>
    public interface ИФинансоваяУстойчивость
    {
        /// <summary>
        /// Год
        /// </summary>
        int Год { get; }

        /// <summary>
        /// 1300 СК
        /// </summary>
        double Строка1300 { get; }

        /// <summary>
        /// 1100 ВНА
        /// </summary>
        double Строка1100 { get; }

        /// <summary>
        /// СОС
        /// </summary>
        double СОС { get; }

        /// <summary>
        /// 1400 Долгосрочные обязательства
        /// </summary>
        double Строка1400 { get; }

        /// <summary>
        /// СД
        /// </summary>
        double СД { get; }

        /// <summary>
        /// Строка 1510 Краткосрочные обязательства
        /// </summary>
        double Строка1510 { get; }

        /// <summary>
        /// Общая величина источников финансирования запасов
        /// </summary>
        double ОИ { get; }

        /// <summary>
        /// Строка 1210 Запасы
        /// </summary>
        double Строка1210 { get; }

        /// <summary>
        /// Излишек или недостаток собственных оборотных средств
        /// </summary>
        double ФС { get; }

        /// <summary>
        /// Излишек или недостаток собственных и долгосрочных заемных источников формирования запасов
        /// </summary>
        double ФТ { get; }

        /// <summary>
        /// Излишек ил недостаток общей величины основных источников формирования запасов
        /// </summary>
        double ФО { get; }

        /// <summary>
        /// Трехкомпонентный показатель типа финансовой ситуации
        /// </summary>
        byte SФС { get; }

        /// <summary>
        /// Трехкомпонентный показатель типа финансовой ситуации
        /// </summary>
        byte SФТ { get; }

        /// <summary>
        /// Трехкомпонентный показатель типа финансовой ситуации
        /// </summary>
        byte SФО { get; }

        /// <summary>
        /// Класс по финансовой устойчивости
        /// </summary>
        КлассФУ КлассФУ { get; }
    }
}
