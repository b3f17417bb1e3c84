using System;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    ///   Режим отмены функции   
    /// </summary>
    public enum ValueEnum
    {
        /// <summary>
        /// Values act as cancel conditions against Value, compared with zero.
        /// </summary>
        None,  //Отменить всю информацию
        Positive,   //Удалить если Value больше нуля
        Negative,   //Удалить если меньше
        PositiveZero,  //Удалить если больше или равен
        NegativeZero,  //Удалить если меньше или равен
        /// <summary>
        /// Applies to non-empty strings.
        /// </summary>
        String   //Если не пустое
    }
}
