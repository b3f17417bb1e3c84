namespace LANBEREL.Repository
{
    /// <summary>
    /// Результат операции: признак успеха и, при неудаче, описание ошибки.
    /// </summary>
    public class OperationStatus
    {
        /// <summary>
        /// Признак успешного выполнения
        /// </summary>
        public bool IsSuccess { get; set; }

        /// <summary>
        /// Описание ошибки
        /// </summary>
        public string ErrorDescription { get; set; }

        /// <summary>
        /// Успешный результат (каждый раз новый экземпляр)
        /// </summary>
        public static OperationStatus Success
        {
            get { return new OperationStatus { IsSuccess = true }; }
        }

        /// <summary>
        /// Неудачный результат с описанием ошибки
        /// </summary>
        public static OperationStatus Error(string errorDescription)
        {
            return new OperationStatus { IsSuccess = false, ErrorDescription = errorDescription };
        }
    }
}
