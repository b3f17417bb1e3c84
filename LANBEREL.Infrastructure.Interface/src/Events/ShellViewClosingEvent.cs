using System;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Utility.Interactions;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие закрытия окна приложения
    /// </summary>
    public class ShellViewClosingEvent : CompositePresentationEvent<ShellViewClosingEventArgs>
    {
    }

    /// <summary>
    /// Subscribers get a way to show a dialog and the action that continues closing the window.
    /// </summary>
    public class ShellViewClosingEventArgs : EventArgs
    {
        /// <summary>
        /// Показ модального диалога
        /// </summary>
        public Action<BaseCanCloseContent> ShowModalDialogAction { get; set; }

        /// <summary>
        /// Действие на последующее закрытие
        /// </summary>
        public Action CloseAction { get; set; }
    }
}
