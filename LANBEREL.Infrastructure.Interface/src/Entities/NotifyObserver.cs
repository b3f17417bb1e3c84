/*
 * Relays tray-notification calls to delegates supplied later. Four delegates are each registered
 * once through the Register methods: balloon with a standard icon, balloon with a custom icon,
 * close balloon, and toolbar visibility. The public show, close and visibility methods forward to
 * those delegates. Each forwarding call first checks that all four are set. Until registration is
 * complete, every call throws, even one whose own delegate is already present.
 */
using System;
using System.Drawing;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.WPF.NotifyIcon;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    public class NotifyObserver : INotifyObserver, IShowTip
    {
        private Action<string, string, BalloonIcon> _showBalloonIcon;
        private Action<string, string, Icon> _showIcon;
        private Action _close;
        private Action<bool> _displayInToolbar;

        public NotifyObserver()
        {
        }

        /// <summary>
        /// True only when all four delegates have been registered.
        /// </summary>
        private bool IsInit
        {
            get
            {
                return _showBalloonIcon.IsNotNull() &&
                                _showIcon.IsNotNull() &&
                                _close.IsNotNull() && 
                                _displayInToolbar.IsNotNull();
                                 
            }
        }

        /// <summary>
        /// Регистрация изменения Visible для иконки
        /// </summary>
        /// <param name="displayChangeAction"></param>
        public void RegisterDisplayInToolbar(Action<bool> displayChangeAction)
        {
            // A second registration throws instead of replacing the delegate that is already set.
            if (_displayInToolbar.IsNotNull())
            {
                throw new Exception("RegisterDisplayInToolbar only one time!");
            }
            _displayInToolbar = displayChangeAction;
        }


        public void RegisterShowBalloonTip(Action<string, string, BalloonIcon> show)
        {
            if (_showBalloonIcon.IsNotNull())
            {
                throw new Exception("RegisterShowBalloonIcon only one time!");
            }
            _showBalloonIcon = show;
        }

        public void RegisterShowBalloonTipIcon(Action<string, string, Icon> show)
        {
            if (_showIcon.IsNotNull())
            {
                throw new Exception("RegisterShowIcon only one time!");
            }
            _showIcon = show;
        }

        public void RegisterCloseBalloon(Action close)
        {
            if (_close.IsNotNull())
            {
                throw new Exception("RegisterCloseBalloon only one time!");
            }
            _close = close;
        }

        public void ShowBalloonTip(string title, string message, BalloonIcon symbol)
        {
            // Throws if any of the four delegates is missing, not only _showBalloonIcon.
            CheckInit();
            _showBalloonIcon(title, message, symbol);
        }

        public void ShowBalloonTip(string title, string message, Icon customIcon)
        {
            CheckInit();
            _showIcon(title, message, customIcon);
        }

        public void CloseBalloon()
        {
            CheckInit();
            _close();
        }

        /// <summary>
        /// Установка свойства Visible
        /// </summary>
        /// <param name="isVisible"></param>
        public void SetVisibilityInToolbarTo(bool isVisible)
        {
            CheckInit();
            _displayInToolbar(isVisible);
        }

        /// <summary>
        /// Guards every public forwarding method; the message does not say which delegate is
        /// missing, because the check does not tell.
        /// </summary>
        private void CheckInit()
        {
            if (!IsInit)
            {
                throw new Exception("NotifyObserver is not initialized!");
            }
        }
    }
}
