using System.Drawing;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.WPF.NotifyIcon;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Интерфейс для отображения всплывающей подсказки.
    /// </summary>
    public interface IShowTip
    {
        #region Public methods

        /// <summary>
        /// Отобразить всплывающую подсказку.
        /// </summary>
        /// <param name="title">Заголовок подсказки.</param>
        /// <param name="message">Сообщение.</param>
        /// <param name="symbol">Картинка для уведомления (информация, восклицание).</param>
        void ShowBalloonTip(string title, string message, BalloonIcon symbol);

        /// <summary>
        /// Отобразить всплывающую подсказку с индивидуальным значком.
        /// </summary>
        /// <param name="title">Заголовок подсказки.</param>
        /// <param name="message">Сообщение.</param>
        /// <param name="customIcon">Индивидуальный значок.</param>
        void ShowBalloonTip(string title, string message, Icon customIcon);

        /// <summary>
        /// Закрыть всплывающую подсказку.
        /// </summary>
        void CloseBalloon();

        /// <summary>
        /// Установить видимость на панели задач.
        /// </summary>
        /// <param name="isVisible">Видимость.</param>
        void SetVisibilityInToolbarTo(bool isVisible);

        #endregion
    }
}
