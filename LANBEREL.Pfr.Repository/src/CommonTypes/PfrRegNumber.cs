/*
 * Wraps a registration number string shaped as three digits, three digits and six digits separated
 * by dashes, such as "123-456-789012". PfrRegNumberFactory checks the shape with CanParce and
 * builds the internal PfrRegNumber in Parce. Comparison and equality use the stored text.
 */
using System;
using LANBEREL.Repository;
using LANBEREL.Resources.Pfr;
using System.Text.RegularExpressions;

namespace LANBEREL.Pfr.Repository.CommonTypes
{
    internal class PfrRegNumber : IPfrRegNumber
    {
        protected String _stringRepresentation;

        public PfrRegNumber(String stringRepresentation)
        {
            _stringRepresentation = stringRepresentation;
        }

        public String StringRepresentation
        {
            get { return _stringRepresentation; }
        }

        public bool IsEqualTo(IPfrRegNumber otherPfrRegNumber)
        {
            return _stringRepresentation.Equals(otherPfrRegNumber.StringRepresentation);
        }

        public int CompareTo(Object obj)
        {
            // A null argument sorts before this instance (result 1); any object that is not an
            // IPfrRegNumber throws ArgumentException.
            if (obj == null)
                return 1;
            IPfrRegNumber item = obj as IPfrRegNumber;
            if (item != null)
                return _stringRepresentation.CompareTo(item.StringRepresentation);
            else throw new ArgumentException("Object is not a PfrRegNumber");
        }
    }

    public class PfrRegNumberFactory : IPfrRegNumberFactory
    {
        protected const string _pfrRegNumberPattern = @"^[0-9]{3}-[0-9]{3}-[0-9]{6}$";

        public bool CanParce(String PfrRegNumberString)
        {
            if (String.IsNullOrEmpty(PfrRegNumberString))
                return false;

            if (Regex.IsMatch(PfrRegNumberString, _pfrRegNumberPattern))
                return true;
            else return false;
        }

        public IPfrRegNumber Parce(String PfrRegNumberString)
        {
            // Null is not screened here as it is in CanParce, so Regex.IsMatch throws
            // ArgumentNullException for it. "123-456-78901" has only five final digits and throws
            // ApplicationException.
            if (Regex.IsMatch(PfrRegNumberString, _pfrRegNumberPattern))
                return new PfrRegNumber(PfrRegNumberString);
            else throw new ApplicationException(Text.InvalidPfrRegNumber);
        }
    }

}
