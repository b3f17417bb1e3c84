/*
 * Wraps caller code in delegates that catch exceptions, turn them into AppException or
 * ExceptionWithStackTrace, publish them through Prism event aggregator events and write them to
 * the log. Overloads that take a close action or short description publish a DocumentErrorEvent;
 * the plain overloads publish an ApplicationErrorEvent. Function wrappers return a fallback value
 * after an error: the close action's result for document errors, default(T) otherwise. Subscribe
 * also routes WPF dispatcher exceptions that nothing else caught to the application event and the
 * log, attaching that handler at most once per instance.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using ExceptionsExtensions = LANBEREL.Utility.Extensions.Exceptions.ExceptionExtension;

namespace LANBEREL.Infrastructure.LogicLayer.Services
{
    /// <summary>
    ///     Сервис обработки исключений
    /// </summary>
    public class ErrorsHandlerService : IErrorsHandlerService
    {
        /// <summary>
        ///     Сообщение для обработки ошибок работы с документом
        /// </summary>
        private DocumentErrorEvent _documentEvent;

        /// <summary>
        ///     Сообщение для обработки общих ошибок приложения
        /// </summary>
        private ApplicationErrorEvent _appEvent;

        /// <summary>
        ///     Флаг подписки на глобальные ошибки приложения
        /// </summary>
        private bool _isSubscribe;

        /// <summary>
        ///     Хранит ссылку на класс, который поддерживает интерфейс записи в лог
        /// </summary>
        private ILoggerFacade _logger;

        /// <summary>
        ///     Хранит ссылку на реализацию индикатора "замороженности" UI
        /// </summary>
        private IUIFreezeIndicator _freezeIndicator;

        /// <summary>
        ///     Конструктор сервиса обработки исключений
        /// </summary>
        /// <param name="eventAggregator">Ссылка на "агрегатор" событий</param>
        /// <param name="logger">Ссылка на "логгер"</param>
        /// <param name="freezeIndicator">Ссылка на индикатора "замороженности" UI</param>
        public ErrorsHandlerService(IEventAggregator eventAggregator, ILoggerFacade logger, IUIFreezeIndicator freezeIndicator)
        {
            // Both events are resolved once here, and every wrapper this instance creates
            // publishes to these same event objects.
            _documentEvent = eventAggregator.GetEvent<DocumentErrorEvent>();
            _appEvent = eventAggregator.GetEvent<ApplicationErrorEvent>();
            _logger = logger;
            _freezeIndicator = freezeIndicator;
        }

        public Action CreateAction<O>(O parent, string methodName, string details, Action closeAction, Action act) where O : class
        {
            // Delegates to the full overload with no short error description.
            return CreateAction(parent, methodName, details, null, closeAction, act);
        }

        public Action CreateAction<O>(O parent, string methodName, string details, string shortErrorDescription, Action closeAction, Action act) where O : class
        {
            // The returned action swallows any exception from act; the close action is handed to
            // the event subscribers and is not invoked here.
            return () =>
            {
                try
                {
                    act();
                }
                catch (Exception ex)
                {
                    var e = new AppException<O>(parent, methodName, details, ex);

                    // Publishing comes before logging, so the log entry is written only after
                    // subscribers have run.
                    _documentEvent.Publish(new DocumentErrorEventArgs(e, shortErrorDescription, closeAction));

                    LogException(e);
                }
            };
        }

        public Func<T> CreateFunction<O, T>(O parent, string methodName, string shortErrorDescription, Func<T> closeAction, Func<T> func) where O : class
        {
            // Forwards with null details; the short description and close function pass through
            // unchanged.
            return CreateFunction(parent, methodName, null, shortErrorDescription, closeAction, func);
        }

        public Func<T> CreateFunction<O, T>(O parent, string methodName, string details, string shortErrorDescription, Func<T> closeAction, Func<T> func) where O : class
        {
            // These checks run when the wrapper is built, not each time it is invoked.
            parent.ThrowIfNull();
            methodName.ThrowIfNull();
            func.ThrowIfNull();

            return delegate
            {
                try
                {
                    return func();
                }
                catch (Exception ex)
                {
                    var e = new AppException<O>(parent, methodName, details, ex);

                    // Subscribers receive an empty close action; the fallback value comes from
                    // closeAction below instead.
                    _documentEvent.Publish(new DocumentErrorEventArgs(e, shortErrorDescription, () => { }));

                    LogException(e);

                    // The wrapper's result after a failure is whatever closeAction returns, e.g. a
                    // Func<bool> with closeAction () => false yields false.
                    return closeAction();
                }
            };
        }

        public void Subscribe()
        {
            // The flag keeps the handler from being attached twice; Application.Current must
            // exist, so this requires a running WPF application.
            if (!_isSubscribe)
            {
                //Подписываемся на глобальные ошибки приложения
                Application.Current.DispatcherUnhandledException += Current_DispatcherUnhandledException;
                _isSubscribe = true;
            }
        }

        public Action CreateAction<O>(O parent, string methodName, Action act) where O : class
        {
            // Delegates with null details; the resulting action reports to the application-wide
            // error event.
            return CreateAction(parent, methodName, null, act);
        }

        public Action CreateAction<O>(O parent, string methodName, string details, Action act) where O : class
        {
            return delegate
                {
                    try
                    {
                        act();
                    }
                    catch (Exception ex)
                    {
                        var e = new AppException<O>(parent, methodName, details, ex);

                        _appEvent.Publish(e);

                        LogException(e);
                    }
                };
        }

        public Func<T> CreateFunction<O, T>(O parent, string methodName, Func<T> func) where O : class
        {
            return CreateFunction(parent, methodName, null, func);
        }

        public Func<T> CreateFunction<O, T>(O parent, string methodName, string details, Func<T> func) where O : class
        {
            // As in the document overload, these checks run at wrapping time rather than per call.
            parent.ThrowIfNull();
            methodName.ThrowIfNull();
            func.ThrowIfNull();

            return delegate
                {
                    try
                    {
                        return func();
                    }
                    catch (Exception ex)
                    {
                        var e = new AppException<O>(parent, methodName, details, ex);

                        _appEvent.Publish(e);

                        LogException(e);

                        //Завершаем метод значением по умолчанию - вызывающий код
                        //должен учитывать, что результат может быть пустым (null)

                        return default(T);
                    }
                };
        }

        /// <summary>
        ///     Обрабатывает метод
        /// </summary>
        /// <param name="act">метод, который будет обработан</param>
        /// <returns>метод с обработкой исключений</returns>
        public Action CreateAction(Action act)
        {
            // The stack is captured when the wrapper is created, so a later failure is reported
            // with the chain of calls that built the wrapper.
            StackTrace stackTrace = new StackTrace();
            var stackFrames = stackTrace.GetFrames();

            return delegate
            {
                try
                {
                    act();
                }
                catch (Exception ex)
                {
                    //exception.StackTrace будет содержать только последний метод, а нам нужна вся цепочка
                    var e = new ExceptionWithStackTrace(stackFrames, ex);

                    _appEvent.Publish(e);

                    LogException(e);
                }
            };
        }

        /// <summary>
        ///     Записывает ошибку в лог
        /// </summary>
        /// <param name="ex">ошибка</param>
        private void LogException(Exception ex)
        {
            // Every error is logged in the Exception category at High priority using the
            // extension's full message text.
            _logger.Log(ex.FullMessage(), Category.Exception, Priority.High);
        }

        /// <summary>
        ///     Обработка неперехваченной ошибки (Исключения)  приложения
        ///     https://msdn.microsoft.com/en-us/library/system.windows.threading.dispatcher.unhandledexception.aspx
        /// </summary>
        private void Current_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Marking the exception handled stops WPF's default processing, which would otherwise
            // shut down the application.
            e.Handled = true;

            // Here the stack is captured inside the handler, at the moment the dispatcher reports
            // the exception.
            var ex = new ExceptionWithStackTrace(new StackTrace().GetFrames(), e.Exception);

            // A failure inside a subscriber is logged separately, so the original exception is
            // still logged on the next line.
            try
            {
                _appEvent.Publish(ex);
            }
            catch (Exception exPubish)
            {
                LogException(exPubish);
            }

            LogException(ex);
        }
    }
}
