using System;
using System.Collections.Generic;
using LANBEREL.Utility.Extensions;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Аргументы сообщения о выполнении задачи
    /// </summary>
    public class ActivityRunReportingEventArg : EventArgs
    {
        /// <summary>
        /// Название задачи
        /// </summary>
        protected string _title;

        /// <summary>
        /// Сообщение при успешном завершении задачи
        /// </summary>
        protected string _messageOnComplete;

        /// <summary>
        /// Сообщение в случае ошибки
        /// </summary>
        protected string _errorMessage;

        /// <summary>
        /// Задачи, которые будут запущены
        /// </summary>
        protected IDictionary<IActivity, Action> _activitiesWithCallback;

        /// <summary>
        /// Акцессор к сообщению об успешном выполнении задачи
        /// </summary>
        protected Func<string> _messageOnCompleteAccessor;

        /// <summary>
        /// Нужно ли обновить карточку компании после выолнения задачи
        /// </summary>
        public bool NeedUpdateOnComplete { get; set; } = true;

        /// <summary>
        /// Аргументы сообщения о выполнении задачи
        /// </summary>
        /// <param name="title">Название задачи</param>
        /// <param name="messageOnComplete">Сообщение о выполнении задачи</param>
        public ActivityRunReportingEventArg(string title, string messageOnComplete)
        {
            // Title and message are stored as given; null is not checked here, and the overloads
            // below all chain through this constructor.
            _title = title;
            _messageOnComplete = messageOnComplete;
        }

        /// <summary>
        /// Аргументы сообщения о выполнении задачи
        /// </summary>
        /// <param name="title">Название задачи</param>
        /// <param name="messageOnCompleteAccessor">Акцессор для получения сообщения</param>
        /// <param name="activitiesWithCallback">Задачи, которые нужно выполнить</param>
        public ActivityRunReportingEventArg(string title, Func<string> messageOnCompleteAccessor,
            IDictionary<IActivity, Action> activitiesWithCallback) : this(title, string.Empty)
        {
            // When an accessor is set it wins over the stored message, which this chain leaves as
            // an empty string, so the text is read only when MessageOnComplete is asked for.
            _messageOnCompleteAccessor = messageOnCompleteAccessor;
            _activitiesWithCallback = activitiesWithCallback;
        }

        /// <summary>
        /// Аргументы сообщения о выполнении задачи
        /// </summary>
        /// <param name="title">Название задачи</param>
        /// <param name="messageOnComplete">Сообщение</param>
        /// <param name="activitiesWithCallback">Задачи, которые нужно выполнить</param>
        public ActivityRunReportingEventArg(string title, string messageOnComplete,
            IDictionary<IActivity, Action> activitiesWithCallback) : this(title, messageOnComplete)
        {
            // The dictionary is kept by reference, so changes the publisher makes after publishing
            // are seen by subscribers.
            _activitiesWithCallback = activitiesWithCallback;
        }

        /// <summary>
        /// Аргументы сообщения о выполнении задачи
        /// </summary>
        /// <param name="title">Название задачи</param>
        /// <param name="messageOnComplete">Сообщение об успешном выполнении задачи</param>
        /// <param name="errorMessage">Сообщение в случае ошибки</param>
        /// <param name="activitiesWithCallback">Задачи, которые нужно выполнить</param>
        public ActivityRunReportingEventArg(string title, string messageOnComplete, string errorMessage,
            IDictionary<IActivity, Action> activitiesWithCallback) : this(title, messageOnComplete, activitiesWithCallback)
        {
            // Only the error message is added on top of the three-argument overload.
            _errorMessage = errorMessage;
        }

        /// <summary>
        /// Аргументы сообщения о выполнении задачи
        /// </summary>
        /// <param name="title">Название задачи</param>
        /// <param name="messageOnComplete">Сообщение об успешном выполнении задачи</param>
        /// <param name="errorMessage">Сообщение в случае ошибки</param>
        /// <param name="activitiesWithCallback">Задачи, которые нужно выполнить</param>
        /// <param name="linkData">Дополнительная инфа для задачи о запуске андуки при успешном завершении задач</param>
        public ActivityRunReportingEventArg(string title, string messageOnComplete, string errorMessage,
            IDictionary<IActivity, Action> activitiesWithCallback, LinkData linkData) : this(title, messageOnComplete, activitiesWithCallback)
        {
            // Same chain as the previous overload, plus LinkData; the setter can also assign it
            // later.
            _errorMessage = errorMessage;
            LinkData = linkData;
        }

        /// <summary>
        /// Название выполняемого действия
        /// </summary>
        public string Title => _title;

        /// <summary>
        /// Сообщение при успешном завершени
        /// </summary>
        public string MessageOnComplete
        {
            get
            {
                // A non-null accessor is invoked on every read, so each read can return a
                // different text and runs the accessor's code on the reading thread.
                if (_messageOnCompleteAccessor.IsNotNull())
                {
                    return _messageOnCompleteAccessor.Invoke();
                }

                // Without an accessor this is the constructor text, which may be null when null
                // was passed in.
                return _messageOnComplete;
            }
        }

        /// <summary>
        /// Сообщение в случае ошибок
        /// </summary>
        public string ErrorMessage => _errorMessage;

        /// <summary>
        /// Задачи, которые нужно выполнить
        /// </summary>
        public IDictionary<IActivity, Action> ActivitiesWithCallback => _activitiesWithCallback;

        /// <summary>
        /// Действие, после закрытия окна с информацией о процессе выполнения задачи
        /// </summary>
        public Action AfterProgressViewClosed { get; set; }

        /// <summary>
        /// Дополнительная информация для запуска андуки при успешном выполнении задачи
        /// </summary>
        public LinkData LinkData { get; set; }
    }
}
