/*
 * Holds a ten-digit registration number string as a comparable value. PribevioRegNumberFactory
 * validates input against its pattern: CanParce answers true or false, and Parce either returns a
 * new PribevioRegNumber or throws. Because the class itself is internal, outside code can only
 * obtain it through the factory, as IPribevioRegNumber.
 */
using System;
using LANBEREL.Resources.Pribevio;

namespace LANBEREL.Pribevio.Repository.CommonTypes
{
    /// <summary>
    /// RegNumber of the PribevioDoc
    /// </summary>
    internal class PribevioRegNumber : IPribevioRegNumber, IComparable
    {
        #region Data members

        /// <summary>
        /// Assigned once in the constructor and not changed afterwards by this class. It holds the
        /// string exactly as passed to Parce.
        /// </summary>
        protected string _stringRepresentation;

        #endregion

        #region Constructors

        public PribevioRegNumber(string stringRepresentation)
        {
            // No validation here. PribevioRegNumberFactory.Parce checks the ten-digit pattern before
            // constructing.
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

        public bool IsEqualTo(IPribevioRegNumber otherPribevioRegNumber)
        {
            // String equality is ordinal, so leading zeros count. Passing null throws
            // NullReferenceException on the property access.
            return _stringRepresentation.Equals(otherPribevioRegNumber.StringRepresentation);
        }

        #region IComparable Members

        /// <summary>
        /// Null sorts first. Any IPribevioRegNumber compares by its string, and other types throw. With
        /// fixed-width digits, string order equals numeric order, e.g. "0000012345" before
        /// "1000000000".
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
                return 1;

            // The cast accepts any IPribevioRegNumber, whatever class implements it. Anything else
            // falls to the ArgumentException branch.
            var otherPribevioRegNumber = obj as IPribevioRegNumber;
            if (otherPribevioRegNumber != null)
                return _stringRepresentation.CompareTo(otherPribevioRegNumber.StringRepresentation);
            else
                throw new System.ArgumentException("Object is not a PribevioRegNumber");
        }

        #endregion

        #endregion
    }
}
namespace LANBEREL.Pribevio.Repository.CommonTypes
{
    /// <summary>
    /// RegNumber of the PribevioDoc
    /// </summary>
    public class PribevioRegNumberFactory : IPribevioRegNumberFactory
    {
        #region Constants

        protected const string _pribevioRegNumberPattern = "^[0-9]{10}$";

        #endregion

        #region Constructors

        public PribevioRegNumberFactory()
        { }

        #endregion

        #region Methods

        public bool CanParce(string PribevioRegNumberString)
        {
            // Null and empty strings return false before the regex runs, since Regex.IsMatch would
            // throw on null.
            if (string.IsNullOrEmpty(PribevioRegNumberString))
                return false;

            // The pattern needs exactly ten ASCII digits: "0000012345" matches, and "12345" or
            // "00000123456" do not.
            if (System.Text.RegularExpressions.Regex.IsMatch(PribevioRegNumberString, _pribevioRegNumberPattern))
                return true;

            return false;
        }

        public IPribevioRegNumber Parce(string PribevioRegNumberString)
        {
            // With null input, Regex.IsMatch throws ArgumentNullException here, not the
            // ApplicationException below.
            if (System.Text.RegularExpressions.Regex.IsMatch(PribevioRegNumberString, _pribevioRegNumberPattern))
                return new PribevioRegNumber(PribevioRegNumberString);

            // The message comes from the resource text InvalidPribevioRegNumber.
            throw new System.ApplicationException(LANBEREL.Resources.Pribevio.Text.InvalidPribevioRegNumber);
        }

        #endregion
    }
}
