using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Reflection;

namespace TORDALOR.FSGS.DAL.Enums
{
    /// <summary>
    /// Представляет категорию обмена - то есть в точности понятие о том, что было отправлено и с каким результатом.
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum DocumentExchangeCategory
    {
        /// <summary>
        /// Не установлено
        /// </summary>
        None = 0,

        /// <summary>
        /// ИМНС приняла отчет.
        /// </summary>
        ReportAccepted = 1,

        /// <summary>
        /// ИМНС отказала в приеме отчета.
        /// </summary>
        ReportDeclined = 2,

        /// <summary>
        /// Требуется уточненный отчет.
        /// </summary>
        ReportNeedsSpecification = 3
    }
}
