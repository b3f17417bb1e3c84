using System;

namespace LANBEREL.Fsgs.Repository.CommonTypes
{
    /// <summary>
    /// Представляет экземпляр Окпо Фсгс.
    /// </summary>
    public interface IFsgsOkpo : IComparable
    {
        /// <summary>
        /// Сравнивает два экземпляра Fsgs Okpo.
        /// </summary>
        /// <param name="otherFsgsOkpo">Сравниваемый экземпляр Fsgs Okpo.</param>
        /// <returns>Значение <see langword="true"/>, если объекты равны, в противном случае - значение <see langword="false"/>.</returns>
        bool IsEqualTo(IFsgsOkpo otherFsgsOkpo);
        /// <summary>
        /// Возвращает строковое представление Fsgs OKPO.
        /// </summary>
        /// <value>
        /// Строковое представление Fsgs OKPO.
        /// </value>
        string StringRepresentation { get; }
    }
}
