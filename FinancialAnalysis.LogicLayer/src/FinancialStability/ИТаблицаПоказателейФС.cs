using FinancialAnalysis.LogicLayer.Shared;

namespace FinancialAnalysis.LogicLayer.FinancialStability
{
    /// <summary>
    /// Показатели ФС
    /// </summary>
    public interface ИТаблицаПоказателейФС
    {
        /// <summary>
        /// Год
        /// </summary>
        int Год { get; }


        /// <summary>
        /// Отношение собственного капитала к заемному
        /// </summary>
        ИПоказательФС К1 { get; }


        /// <summary>
        /// Отношение величины собственного капитала к валюте баланса
        /// </summary>
        ИПоказательФС К2 { get; }


        /// <summary>
        /// Способность к саможеятельности
        /// </summary>
        ИПоказательФС К3 { get; }


        /// <summary>
        /// Соотношение оборотных активов и краткосрочных обязательств
        /// </summary>
        ИПоказательФС К4 { get; }


        /// <summary>
        /// Показатель рентабельности капитала
        /// </summary>
        ИПоказательФС К5 { get; }


        /// <summary>
        /// Показатель используемых ссуд
        /// </summary>
        ИПоказательФС К6 { get; }


        /// <summary>
        /// Средний множитель изменения рейтинга
        /// </summary>
        double Км { get; }


        /// <summary>
        /// Коэффициент влияния изменения периода работы
        /// </summary>
        double Квп { get; }


        /// <summary>
        /// Средний показатель относительного обеспечения собственными средствами
        /// </summary>
        double Ксос { get; }


        /// <summary>
        /// Коэффициент влияния текущей ликвидности  
        /// </summary>
        double Ктл { get; }


        /// <summary>
        /// Средний рейтинговый коэффициент
        /// </summary>
        double СКО { get; }


        /// <summary>
        /// Результат анализа ФУ 
        /// </summary>
        double Баллы { get; }


        /// <summary>
        /// Класс по методике ИБД
        /// </summary>
        КлассФС КлассФинансовойСтабильности { get; }
    }
}
