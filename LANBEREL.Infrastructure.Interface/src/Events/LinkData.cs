namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Дополнительная информация о данных, запуск которой требуется вынести в отдельную задачу, чтобы не было блокировки
    /// главного потока
    /// </summary>
    public class LinkData
    {
        /// <summary>
        /// Заголовок задачи, которая появится в списке задач
        /// </summary>
        public string Header { get; set; }

        /// <summary>
        /// Ссылка, которую нужно открыть на выполнение задачи
        /// </summary>
        public string Content { get; set; }
    }
}
