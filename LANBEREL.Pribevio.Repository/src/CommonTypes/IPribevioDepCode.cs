using System;

namespace LANBEREL.Pribevio.Repository.CommonTypes
{
    /// <summary>
    /// Code of the PribevioDep
    /// </summary>
    public interface IPribevioDepCode : IComparable
    {
        #region Properties

        string StringRepresentation { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Value comparison of the string forms. PribevioDepCode does not override Equals, so use this
        /// rather than Equals or ==.
        /// </summary>
        bool IsEqualTo(IPribevioDepCode otherPribevioDepCode);

        #endregion
    }
}
namespace LANBEREL.Pribevio.Repository.CommonTypes
{
    /// <summary>
    /// Code of the PribevioDep
    /// </summary>
    public interface IPribevioDepCodeFactory
    {
        #region Methods

        bool CanParce(string PribevioDepCodeString);
        IPribevioDepCode Parce(string PribevioDepCodeString);

        #endregion
    }
}
