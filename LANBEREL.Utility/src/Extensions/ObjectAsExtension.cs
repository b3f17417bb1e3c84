namespace LANBEREL.Utility.Extensions
{
    public static class ObjectAsExtension
    {
        /// <summary>
        /// Приведение объекта к типу <typeparamref name="T"/>; null, если объект другого типа.
        /// </summary>
        public static T As<T>(this object value) where T : class
        {
            return value as T;
        }
    }
}
