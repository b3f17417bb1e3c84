namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Выполняются пост-проверки при регистрации предприятия для случая, когда предыдущие проверки выали false, но при этом пользователю можно подтвердить регистрацию.
    /// Т.е. возвращается результат успешности валидации и сообщение для вывода. 
    /// </summary>
    public class PostRegValidationResult
    {
        /// <summary>
        /// Признак успешности валидации не явлется обязательным.
        /// По умолчанию для случаев с необходимостью отображения пользователю диалогового окна флаг должен быть true.
        /// </summary>
        public bool IsSuccess { get; set; }
        /// <summary>
        /// Сообщение для вывода.
        /// </summary>
        public string PostValidationMessage { get; set; }

        /// <summary>
        /// Создаёт результат, по умолчанию признанный успешным.
        /// </summary>
        public PostRegValidationResult()
        {
            // Success is the default, so a result created only to carry a message still reads as
            // successful.
            IsSuccess = true;
        }
    }
}
