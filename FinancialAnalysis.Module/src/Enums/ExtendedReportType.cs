using LANBEREL.Utility.Reflection;

namespace FinancialAnalysis.Module.Enums
{
    /// <summary>
    /// Extended report kinds. The StringValue text is what users see, so keep it in step with the
    /// summaries.
    /// </summary>
    public enum ExtendedReportType
    {
        /// <summary>
        /// Не выбрано
        /// </summary>
        [StringValue("Не выбрано")]
        None = 0,
        /// <summary>
        /// Оценка стоимости чистых активов организации
        /// </summary>
        [StringValue("Оценка стоимости чистых активов организации")]
        СтоимостьАктивов = 1,
        /// <summary>
        /// Анализ рентабельности
        /// </summary>
        [StringValue("Анализ рентабельности")]
        АнализРентабельности = 2,
        /// <summary>
        /// Анализ платежеспособности
        /// </summary>
        [StringValue("Анализ платежеспособности")]
        Платежеспособность = 3,
        /// <summary>
        /// Анализ ликвидности баланса
        /// </summary>
        [StringValue("Анализ ликвидности баланса")]
        ЛиквидностьБаланса = 4,
        /// <summary>
        /// Анализ финансовой устойчивости
        /// </summary>
        [StringValue("Анализ финансовой устойчивости")]
        ФинансоваяУстойчивость = 5,
        /// <summary>
        /// Анализ деловой активности 
        /// </summary>
        [StringValue("Анализ деловой активности")]
        ДеловаяАктивность = 6,
        /// <summary>
        /// Анализ финансовых результатов
        /// </summary>
        [StringValue("Анализ финансовых результатов")]
        ФинансовыеРезультаты = 7,
        /// <summary>
        /// Динамика факторов формирования финансовых результатов
        /// </summary>
        [StringValue("Динамика факторов формирования финансовых результатов")]
        ДинамикаФакторов=8,
        /// <summary>
        /// Анализ рыночной устойчивости
        /// </summary>
        [StringValue("Анализ рыночной устойчивости")]
        РыночнаяУстойчивость = 9
    }
}
