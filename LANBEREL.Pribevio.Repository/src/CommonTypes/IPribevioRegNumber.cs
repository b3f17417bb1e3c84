using System;

namespace LANBEREL.Pribevio.Repository.CommonTypes
{
    /// <summary>
    /// RegNumber of the PribevioDoc
    /// </summary>
    public interface IPribevioRegNumber : IComparable
    {
        #region Properties

        string StringRepresentation { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Value comparison of the string forms. PribevioRegNumber does not override Equals, so use this
        /// rather than Equals or ==.
        /// </summary>
        bool IsEqualTo(IPribevioRegNumber otherPribevioRegNumber);

        #endregion
    }
}
namespace LANBEREL.Pribevio.Repository.CommonTypes
{
    /// <summary>
    /// RegNumber of the PribevioDoc
    /// </summary>
    public interface IPribevioRegNumberFactory
    {
        #region Methods

        bool CanParce(string PribevioRegNumberString);
        IPribevioRegNumber Parce(string PribevioRegNumberString);

        #endregion
    }
}
