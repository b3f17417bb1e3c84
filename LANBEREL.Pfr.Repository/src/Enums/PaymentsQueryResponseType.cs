using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.Repository.Enums
{
    /// <summary>
    /// Тип запроса в адрес ПФР на получение информации о перечисленных средствах
    /// </summary>
    public enum PaymentsQueryResponseType : byte
    {
        /// <summary>
        /// None is 0 and has no code; the following members take 1 to 3, matching their description
        /// codes.
        /// </summary>
        None = 0,

        /// <summary>
        /// Запрос на состояние счета (реализован)
        /// </summary>
        [EnumDescription("1")]
        AccountState,

        /// <summary>
        /// Запрос на акт сверки расчетов (реализован)
        /// </summary>
        [EnumDescription("2")]
        CompareAct,

        /// <summary>
        /// Запрос списка перечислений (не реализован)
        /// </summary>
        [EnumDescription("3")]
        PaymentsList
    }
}
