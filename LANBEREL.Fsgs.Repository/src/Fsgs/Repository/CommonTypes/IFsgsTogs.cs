using System;

namespace LANBEREL.Fsgs.Repository.CommonTypes
{
    /// <summary>
    /// Представляет экземпляр Фсгс ТОГС.
    /// </summary>
    public interface IFsgsTogs : IComparable
    {
        /// <summary>
        /// Сравнивает два экземпляра Fsgs Togs.
        /// </summary>
        /// <param name="otherFsgsTogs">Сравниваемый экземпляр Fsgs Togs.</param>
        /// <returns>Значение <see langword="true"/>, если объекты равны, в противном случае - значение <see langword="false"/>.</returns>
        bool IsEqualTo(IFsgsTogs otherFsgsTogs);
        /// <summary>
        /// Возвращает строковое представление Fsgs TOGS.
        /// </summary>
        /// <value>
        /// Строковое представление Fsgs TOGS.
        /// </value>
        string StringRepresentation { get; }
    }
}
