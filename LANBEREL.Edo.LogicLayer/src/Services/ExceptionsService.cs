/*
 * Runs a delegate and passes any exception it throws to a handler, so callers can ignore errors,
 * report them to a progress report, or supply their own handler and fallback value. All overloads
 * funnel into two core methods, one for actions and one for functions, each wrapping the call in a
 * try/catch.
 */
using System;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Edo.LogicLayer.Services
{
    public class ExceptionsService : IExceptionsService
    {
        public ExceptionsService()
        {
        }

        public void RunWithExceptionHandling(Action action)
        {
            RunWithExceptionHandling(action, ex => { });
        }

        /// <summary>
        /// The progress report is used only if the action throws.
        /// </summary>
        public void RunWithExceptionHandling(Action action, IProgressReport progress)
        {
            RunWithExceptionHandling(action, ex => progress.ReportError(ex));
        }

        public void RunWithExceptionHandling(Action action, Action<Exception> showException)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                showException(ex);
            }
        }

        /// <summary>
        /// With no handler an exception from the function is swallowed and default(T) is returned.
        /// </summary>
        public T RunWithExceptionHandling<T>(Func<T> function)
        {
            return RunWithExceptionHandling(function, ex => { });
        }

        public T RunWithExceptionHandling<T>(Func<T> function, Action<Exception> showException)
        {
            return this.RunWithExceptionHandling(function, default(T), showException);
        }

        /// <summary>
        /// returnIfException is computed by the caller before the function runs; the overload below
        /// evaluates its fallback only after a failure.
        /// </summary>
        public T RunWithExceptionHandling<T>(Func<T> function, T returnIfException, Action<Exception> showException)
        {
            return this.RunWithExceptionHandling(function, ()=> returnIfException, showException);
        }

        /// <summary>
        /// If showException or the fallback itself throws, that exception reaches the caller.
        /// </summary>
        public T RunWithExceptionHandling<T>(Func<T> function, Func<T> returnIfExceptionFunc, Action<Exception> showException)
        {
            try
            {
                return function();
            }
            catch (Exception ex)
            {
                showException(ex);
                return returnIfExceptionFunc();
            }

        }
    }
}
