using System;

namespace LANBEREL.Utility.Extensions
{
    /// <summary>
    /// Null checks and null-safe calls on any object.
    /// </summary>
    public static class ObjectExtension
    {
        public static bool IsNull(this object value)
        {
            return value == null;
        }

        public static bool IsNotNull(this object value)
        {
            return value != null;
        }

        /// <summary>
        /// The result of <paramref name="evaluator"/> on the value; default when the value is null.
        /// </summary>
        public static TResult With<TInput, TResult>(this TInput value, Func<TInput, TResult> evaluator)
            where TInput : class
        {
            return value == null ? default(TResult) : evaluator(value);
        }

        /// <summary>
        /// Runs the action on the value when it is not null; gives the value back.
        /// </summary>
        public static TInput Do<TInput>(this TInput value, Action<TInput> action)
            where TInput : class
        {
            if (value != null)
                action(value);
            return value;
        }

        /// <summary>
        /// Runs the action on the value when it is not null.
        /// </summary>
        public static void IfNotNullExecute<TInput>(this TInput value, Action<TInput> action)
            where TInput : class
        {
            if (value != null)
                action(value);
        }

        /// <summary>
        /// Throws <see cref="ArgumentNullException"/> (with the given parameter name or text) when the value is null.
        /// </summary>
        public static TInput NotNull<TInput>(this TInput value, string name)
            where TInput : class
        {
            if (value == null)
                throw new ArgumentNullException(name);
            return value;
        }

        /// <summary>
        /// Throws <see cref="ArgumentNullException"/> when the value is null.
        /// </summary>
        public static void ThrowIfNull(this object value, string name = null)
        {
            if (value == null)
                throw new ArgumentNullException(name);
        }
    }
}
