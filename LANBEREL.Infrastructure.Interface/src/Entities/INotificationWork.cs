using LANBEREL.Infrastructure.Interface.Services;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Интерфейс уведомления пользователя.
    /// </summary>
    public interface INotificationWork
    {
        #region Public properties

        /// <summary>
        /// Процесс запущен и нельзя мешать пользователю работать.
        /// </summary>
        bool IsRun { get; }

        #endregion

        #region Public methods

        /// <summary>
        /// Выполнить действие.
        /// </summary>
        /// <param name="notifierFactory">Построитель иконки уведомлений.</param>
        void Execute(INotifyIconBuilderFactory notifierFactory);

        #endregion
    }
}
