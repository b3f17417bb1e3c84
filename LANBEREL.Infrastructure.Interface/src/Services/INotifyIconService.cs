using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Infrastructure.Interface.Services
{
    /// <summary>
    /// Background runner for the tray icon and its registered work.
    /// </summary>
    public interface INotifyIconService
    {
        /// <summary>
        /// Запуск раннера по отслеживанию работы notifyIcon.
        /// </summary>
        void Start(bool isFullModeApplication);        

        /// <summary>
        /// Остановка раннера по отслеживанию работы notifyIcon.
        /// </summary>
        void Stop();
                
        /// <summary>
        /// Регистрация задания, которое будет выполняться в фоне.
        /// </summary>
        /// <param name="work"></param>
        void RegisterWork(INotificationWork work);
    }
}
