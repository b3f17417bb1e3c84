using System;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Edo.LogicLayer.Services
{
    public interface IExceptionsService
    {
        // Инезоляция обработки исключения
        // Необходимо использовать, если существует риск, что обработчик
        // исключения может выбросить новое иключение. После этого UI
        // фреймворк загасит приложение, что не есть хорошо.
        void RunWithExceptionHandling(Action action);
        /// <summary>
        /// Overloads differ in where the error goes: progress, a custom display, or a fallback
        /// return value.
        /// </summary>
        void RunWithExceptionHandling(Action action, IProgressReport progress);
        void RunWithExceptionHandling(Action action, Action<Exception> showException);

        T RunWithExceptionHandling<T>(Func<T> function);
        T RunWithExceptionHandling<T>(Func<T> function, Action<Exception> showException);
        T RunWithExceptionHandling<T>(Func<T> function, T returnIfException, Action<Exception> showException);
        /// <summary>
        /// The fallback value is computed only when an exception occurs.
        /// </summary>
        T RunWithExceptionHandling<T>(Func<T> function, Func<T> returnIfExceptionFunc, Action<Exception> showException);
    }
}
