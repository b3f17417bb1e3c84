using System;
using LANBEREL.Repository;

namespace LANBEREL.Pfr.Repository.CommonTypes
{
    /// <summary>
    /// A fund office code as parsed by IPfrDepCodeFactory.
    /// </summary>
    public interface IPfrDepCode : IComparable
    {
        String StringRepresentation { get; }
		bool IsEqualTo(IPfrDepCode otherPfrDepCode);
    }

    /// <summary>
    /// Code is expected to call CanParce before Parce, because Parce throws on invalid input.
    /// </summary>
    public interface IPfrDepCodeFactory
    {
        /// <summary>
        /// Проверяет, можно ли распарсить переданную строку как
        /// код подразделения ПФР.
        /// </summary>
        bool CanParce(String PfrDepCodeString);
        /// <summary>
        /// Разбирает строку кода подразделения ПФР.
        /// </summary>
        IPfrDepCode Parce(String PfrDepCodeString);
    }
}
