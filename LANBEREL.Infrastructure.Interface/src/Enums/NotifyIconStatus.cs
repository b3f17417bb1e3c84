using LANBEREL.Utility.Reflection;

namespace LANBEREL.Infrastructure.Interface.Enums
{
    /// <summary>
    /// Варианты иконок
    /// </summary>
    public enum NotifyIconStatus
    {
        /// <summary>
        /// Главное окно отображено и приложение работает в обычном режиме
        /// </summary>
        Main,

        /// <summary>
        /// Обмен - производится выгрузка сообщений
        /// </summary>
        Exchanging,

        /// <summary>
        /// Выгрузка закончилась получены ответы
        /// </summary>
        Recieved,
        
        /// <summary>
        /// Есть новые сообщения
        /// </summary>
        HaveNewMessages,

        /// <summary>
        /// При проверки статуса, или выполнении полного обновления у сервера произошла отмена
        /// </summary>
        Error,

        /// <summary>
        /// Доступна версия обновления
        /// </summary>
        Update,

        /// <summary>
        /// Не прочитанная новость
        /// </summary>
        News,

        /// <summary>
        /// Уведомление о ответственном лице
        /// </summary>
        UserResponsibility,

        /// <summary>
        /// Уведомление календаря фискальных и иных событий
        /// </summary>
        EventCalendar,

        Warning,
    }
}
