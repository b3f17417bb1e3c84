using System;
using System.Drawing;
using LANBEREL.Utility.WPF.NotifyIcon;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Обозреватель для регистрации действий обработки уведоолений.
    /// </summary>
    public interface INotifyObserver: IShowTip
    {
        #region Public methods

        /// <summary>
        /// Зарегистрировать всплывающее уведомление.
        /// </summary>
        void RegisterShowBalloonTip(Action<string, string, BalloonIcon> show);

        /// <summary>
        /// Зарегистрировать всплывающее уведомление с настраиваемым значком.
        /// </summary>
        void RegisterShowBalloonTipIcon(Action<string, string, Icon> show);

        /// <summary>
        /// Зарегистрировать закрытие всплывающего уведомления.
        /// </summary>
        void RegisterCloseBalloon(Action close);

        /// <summary>
        /// Зарегистрировать скрыть/отобразить на панели уведомлений.
        /// </summary>
        void RegisterDisplayInToolbar(Action<bool> displayChangeAction);

        #endregion
    }
}
