namespace TORDALOR.Utility.Misc
{
    /// <summary>
    /// Пара значений: результат и сопутствующее ему значение (например, результат диалога и
    /// выбранный путь).
    /// </summary>
    /// <typeparam name="T1">Тип первого значения.</typeparam>
    /// <typeparam name="T2">Тип второго значения.</typeparam>
    public class Tuple<T1, T2>
    {
        public Tuple(T1 first, T2 second)
        {
            First = first;
            Second = second;
        }

        /// <summary>
        /// Первое значение.
        /// </summary>
        public T1 First { get; private set; }

        /// <summary>
        /// Второе значение.
        /// </summary>
        public T2 Second { get; private set; }
    }
}
