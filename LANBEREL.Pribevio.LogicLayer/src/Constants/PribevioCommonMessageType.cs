namespace LANBEREL.Pribevio.LogicLayer.Constants
{
    /// <summary>
    /// Тип общего сообщения ФСС
    /// </summary>
    public enum PribevioCommonMessageType
    {
        /// <summary>
        /// Протокол
        /// </summary>
        Protocol,

        /// <summary>
        /// Подтверждение изменения статуса от сервера
        /// </summary>
        ServerConfirm,

        /// <summary>
        /// Сообщение об ошибке
        /// </summary>
        ErrorMessage
    }
}
