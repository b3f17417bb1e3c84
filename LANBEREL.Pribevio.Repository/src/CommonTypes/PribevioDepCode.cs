/*
 * Wraps a four-digit code string as a comparable value. PribevioDepCodeFactory is the public way
 * in: CanParce tests a string without throwing, and Parce checks the same pattern and either
 * builds a PribevioDepCode or throws. The class is internal, so other assemblies see instances
 * only as IPribevioDepCode.
 */
using System;
using LANBEREL.Resources.Pribevio;

namespace LANBEREL.Pribevio.Repository.CommonTypes
{
    /// <summary>
    /// Code of the PribevioDep
    /// </summary>
    internal class PribevioDepCode : IPribevioDepCode, IComparable
    {
        #region Data members

        /// <summary>
        /// Set only in the constructor and never reassigned in this class, so a code keeps the
        /// exact string it was parsed from.
        /// </summary>
        protected string _stringRepresentation;

        #endregion

        #region Constructors

        /// <summary>
        /// No validation here. PribevioDepCodeFactory.Parce checks the four-digit pattern before
        /// constructing.
        /// </summary>
        public PribevioDepCode(string stringRepresentation)
        {
            this._stringRepresentation = stringRepresentation;
        }

        #endregion

        #region Properties

        public string StringRepresentation
        {
            get
            {
                return _stringRepresentation;
            }
        }

        #endregion

        #region Methods

        public bool IsEqualTo(IPribevioDepCode otherPribevioDepCode)
        {
            // Ordinal comparison of the two strings, so "0123" and "123" differ. A null argument
            // throws NullReferenceException when its StringRepresentation is read.
            return _stringRepresentation.Equals(otherPribevioDepCode.StringRepresentation);
        }

        #region IComparable Members

        /// <summary>
        /// Null sorts first. Any IPribevioDepCode compares by its string, and other types throw. With
        /// fixed-width digits, string order equals numeric order, e.g. "0123" before "1200".
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
                return 1;

            // The argument can be any IPribevioDepCode implementation, not only this class.
            var otherPribevioDepCode = obj as IPribevioDepCode;
            if (otherPribevioDepCode != null)
                return _stringRepresentation.CompareTo(otherPribevioDepCode.StringRepresentation);
            else
                throw new System.ArgumentException("Object is not a PribevioDepCode");
        }

        #endregion

        #endregion
    }
}
namespace LANBEREL.Pribevio.Repository.CommonTypes
{
    /// <summary>
    /// Code of the PribevioDep
    /// </summary>
    public class PribevioDepCodeFactory : IPribevioDepCodeFactory
    {
        #region Constants

        protected const string _pribevioDepCodePattern = "^[0-9]{4}$";

        #endregion

        #region Constructors

        public PribevioDepCodeFactory()
        { }

        #endregion

        #region Methods

        public bool CanParce(string PribevioDepCodeString)
        {
            // Rejects null and empty first, because Regex.IsMatch throws ArgumentNullException on
            // null.
            if (string.IsNullOrEmpty(PribevioDepCodeString))
                return false;

            // Only ASCII digits 0-9 match, exactly four of them: "0042" passes, while "42" and
            // "12345" fail.
            if (System.Text.RegularExpressions.Regex.IsMatch(PribevioDepCodeString, _pribevioDepCodePattern))
                return true;

            return false;
        }

        public IPribevioDepCode Parce(string PribevioDepCodeString)
        {
            // Unlike CanParce, this does no null check, so null makes Regex.IsMatch throw
            // ArgumentNullException instead of the ApplicationException below. Call CanParce first
            // to avoid exceptions.
            if (System.Text.RegularExpressions.Regex.IsMatch(PribevioDepCodeString, _pribevioDepCodePattern))
                return new PribevioDepCode(PribevioDepCodeString);

            throw new System.ApplicationException(LANBEREL.Resources.Pribevio.Text.InvalidPribevioDepCode);
        }

        #endregion
    }
}
