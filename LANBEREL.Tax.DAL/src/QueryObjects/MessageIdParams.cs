using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.DAL.QueryObjects
{
    /// <summary>
    /// Параметры для выбора сообщений квитирования
    /// </summary>
    public class MessageIdParams
    {
        /// <summary>
        /// Индентефикатор ( InitialMessageId+OperationType)  (DocumentIoTypes_Name = Выгрузка записи из ЕГРЮЛ)
        /// </summary>
        public string MessageId { get; set; }

        /// <summary>
        /// Тип операции 
        /// </summary>
        public OperationType OperationType { get; set; }
    }
}
