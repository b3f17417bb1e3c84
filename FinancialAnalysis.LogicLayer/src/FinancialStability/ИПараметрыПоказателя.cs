namespace FinancialAnalysis.LogicLayer.FinancialStability
{
    /// <summary>
    /// Параметры показателей
    /// </summary>
    public interface ИПараметрыПоказателя
    {
        /// <summary>
        /// Баллы снижения
        /// </summary>
        double БаллыСнижения { get; }

        /// <summary>
        /// Максимальное значение
        /// </summary>
        double МаксимальныКритерий { get; }

        /// <summary>
        /// Минимальное значение
        /// </summary>
        double МинимальныйКритерий { get; }

        /// <summary>
        /// Показатель
        /// </summary>
        string Показатель { get; }

        /// <summary>
        /// Рейтинг
        /// </summary>
        double Рейтинг { get; }

        /// <summary>
        /// Снижение
        /// </summary>
        double Снижение { get; }
    }
}
