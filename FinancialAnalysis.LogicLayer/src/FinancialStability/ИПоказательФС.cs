using FinancialAnalysis.LogicLayer.Shared;

namespace FinancialAnalysis.LogicLayer.FinancialStability
{
    /// <summary>
    /// Показатели ФС
    /// </summary>
    public interface ИПоказательФС
    {
        /// <summary>
        /// Критерий для класса
        /// </summary>
        double МаксимальныКритерий { get; }

        /// <summary>
        /// Критерий для класса
        /// </summary>
        double МинимальныйКритерий { get; }


        /// <summary>
        /// Значение
        /// </summary>
        double Значение { get; }


        /// <summary>
        /// Баллы за рейтинговое число показателя для класса
        /// </summary>
        double РейтингБаллы { get; }

        /// <summary>
        /// Баллы
        /// </summary>
        double Баллы { get; }

        /// <summary>
        /// Наименование
        /// </summary>
        string Наименование { get; }


        /// <summary>
        /// Класс по методике ИБД
        /// </summary>
        КлассФС КлассФинансовойСтабильности { get; }
    }
}
