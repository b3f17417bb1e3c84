/*
 * Declares factories that wrap an Action or Func<T> into a new delegate of the same shape. Each
 * wrapper carries context: the owning object, the method name, and optional details or a short
 * error description. Some overloads also take a closing delegate, and Subscribe is a separate
 * parameterless call.
 */
using System;

namespace LANBEREL.Infrastructure.Interface.Services
{
    public interface IErrorsHandlerService
    {
        Action CreateAction<O>(O parent, string methodName, string details,
            Action closeAction, Action act) where O : class;

        Action CreateAction<O>(O parent, string methodName, string details, string shortErrorDescription,
            Action closeAction, Action act) where O : class;

        /// <summary>
        /// closeAction has the same Func&lt;T&gt; type as func, so it can supply a T value of its
        /// own.
        /// </summary>
        Func<T> CreateFunction<O, T>(O parent, string methodName, string details, string shortErrorDescription,
            Func<T> closeAction, Func<T> func) where O : class;

        Func<T> CreateFunction<O, T>(O parent, string methodName, string shortErrorDescription,
            Func<T> closeAction, Func<T> func) where O : class;
        void Subscribe();
        
        Action CreateAction<O>(O parent, string methodName, Action act) where O : class;

        Action CreateAction<O>(O parent, string methodName, string details, Action act) where O : class;

        /// <summary>
        /// The only overload that takes no owning object and no method name, just the delegate to
        /// wrap.
        /// </summary>
        Action CreateAction(Action act);

        Func<T> CreateFunction<O, T>(O parent, string methodName, Func<T> func) where O : class;

        Func<T> CreateFunction<O, T>(O parent, string methodName, string details, Func<T> func) where O : class;
    }
}
