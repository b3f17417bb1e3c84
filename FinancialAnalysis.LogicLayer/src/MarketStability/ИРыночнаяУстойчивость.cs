namespace FinancialAnalysis.LogicLayer.MarketStability
{
    /// <summary>
    /// Market stability ratios for one year; unlike several sibling tables, every value here is a
    /// plain double, with no nullable entries and no previous-year link.
    /// </summary>
    public interface ИРыночнаяУстойчивость
    {
        /// <summary>
        /// Год
        /// </summary>
        int Год { get; }

        /// <summary>
        /// У1	Коэффициент автономии
        /// </summary>
        double У1 { get; }

        /// <summary>
        /// У2	Соотношение СК с заемными средствами
        /// </summary>
        double У2 { get; }

        /// <summary>
        /// У3	Автономный коэффициент
        /// </summary>
        double У3 { get; }

        /// <summary>
        /// У4	Период погашения кредиторской задолженности
        /// </summary>
        double У4 { get; }

        /// <summary>
        /// У5	Степень обеспеченности процентов к уплате за использование заемных средств
        /// </summary>
        double У5 { get; }

        /// <summary>
        /// У6	Коэффициент накопления амортизации
        /// </summary>
        double У6 { get; }

        /// <summary>
        /// У7	Коэффициент общего состояния имущества
        /// </summary>
        double У7 { get; }

        /// <summary>
        /// У8	Срок оборачиваемости СК
        /// </summary>
        double У8 { get; }

        /// <summary>
        /// У10 Срок погашения внеоборотных активов
        /// </summary>
        double У10 { get; }

        /// <summary>
        /// У11 Срок погашения внеоборотных активов  за счет СК
        /// </summary>
        double У11 { get; }

        /// <summary>
        /// У12 Показатель платежеспособности
        /// </summary>
        double У12 { get; }

        /// <summary>
        /// У13 Степень платежеспособности по текущим обязательствам
        /// </summary>
        double У13 { get; }

        /// <summary>
        /// У14 Коэффициент задолженности организации
        /// </summary>
        double У14 { get; }

        /// <summary>
        /// У15 Доля просроченной кредиторской задолженности
        /// </summary>
        double У15 { get; }

        /// <summary>
        /// У16 Маневренность собственного капитала
        /// </summary>
        double У16 { get; }

        /// <summary>
        /// У17 Доля дебиторской задолженности в активах
        /// </summary>
        double У17 { get; }

        /// <summary>
        /// У18 Коэффициент инвестиционной активности
        /// </summary>
        double У18 { get; }

        /// <summary>
        /// У19 Удельный ввес краткосрочных обязательств в обязательствах
        /// </summary>
        double У19 { get; }

        /// <summary>
        /// У20 Коэффициент покрытия инвестиций
        /// </summary>
        double У20 { get; }

        /// <summary>
        /// У21 Производство продукции на 1 руб оплаты труда
        /// </summary>
        double У21 { get; }

        /// <summary>
        /// У22 Соотноешние темпов роста производсива и её оплаты труда
        /// </summary>
        double У22 { get; }

        /// <summary>
        /// У23 Оборотаемость кредиторской задолженности
        /// </summary>
        double У23 { get; }
    }
}
