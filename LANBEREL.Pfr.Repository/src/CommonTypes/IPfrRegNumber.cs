using System;
using LANBEREL.Repository;

namespace LANBEREL.Pfr.Repository.CommonTypes
{
    /// <summary>
    /// A fund registration number as parsed by IPfrRegNumberFactory.
    /// </summary>
    public interface IPfrRegNumber : IComparable
    {
        String StringRepresentation { get; }
		bool IsEqualTo(IPfrRegNumber otherPfrRegNumber);
    }

    /// <summary>
    /// Code is expected to call CanParce before Parce, because Parce throws on invalid input.
    /// </summary>
    public interface IPfrRegNumberFactory
    {
        /// <summary>
        /// Проверяет, можно ли распарсить переданную строку как
        /// регистрационный N пенсионного фонда.
        /// </summary>
        bool CanParce(String PfrRegNumberString);
        /// <summary>
        /// Разбирает строку регистрационного номера пенсионного фонда.
        /// </summary>
        IPfrRegNumber Parce(String PfrRegNumberString);
    }
}
