using System;

namespace LANBEREL.Utility.Extensions.ObjectExtensions
{
    /// <summary>
    /// The null checks of <see cref="ObjectExtension"/> for files that import only this namespace.
    /// </summary>
    public static class ObjectExtensions
    {
        public static bool IsNull<T>(this T value) where T : class
        {
            return ObjectExtension.IsNull(value);
        }

        public static bool IsNotNull<T>(this T value) where T : class
        {
            return ObjectExtension.IsNotNull(value);
        }

        /// <summary>
        /// The result of <paramref name="evaluator"/> on the value; <paramref name="defaultValue"/> when the value is null.
        /// </summary>
        public static TResult With<TInput, TResult>(this TInput value, Func<TInput, TResult> evaluator, TResult defaultValue = default(TResult))
            where TInput : class
        {
            return value == null ? defaultValue : evaluator(value);
        }
    }
}
