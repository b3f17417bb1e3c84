using System;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction.Convertors
{
    /// <summary>
    /// Конвертор значения.
    /// </summary>
    /// <typeparam name="T">Входные данные конвертора.</typeparam>
    /// <typeparam name="R">Результирующие данные конвертора.</typeparam>
    public interface IValueConverter<in T,out R>
    {
        /// <summary>
        /// Converts value; T is contravariant and R covariant.
        /// </summary>
        R Convert(T value);
    }
}
