/*
 * Wraps a department code string made of three digits, a dash and three digits, such as "123-456".
 * PfrDepCodeFactory validates input with CanParce or Parce, and Parce creates the internal
 * PfrDepCode. Equality and ordering compare the stored strings.
 */
using System;
using LANBEREL.Repository;
using LANBEREL.Resources.Pfr;
using System.Text.RegularExpressions;

namespace LANBEREL.Pfr.Repository.CommonTypes
{
    internal class PfrDepCode : IPfrDepCode
    {
        protected String _stringRepresentation;

        public PfrDepCode(String stringRepresentation)
        {
            _stringRepresentation = stringRepresentation;
        }

        public String StringRepresentation
        {
            get { return _stringRepresentation; }
        }

        public bool IsEqualTo(IPfrDepCode otherPfrDepCode)
        {
            return _stringRepresentation.Equals(otherPfrDepCode.StringRepresentation);
        }

        public int CompareTo(Object obj)
        {
            // A null argument makes this instance sort after it; an object that does not implement
            // IPfrDepCode throws ArgumentException.
            if (obj == null)
                return 1;
            IPfrDepCode item = obj as IPfrDepCode;
            if (item != null)
                return _stringRepresentation.CompareTo(item.StringRepresentation);
            else throw new ArgumentException("Object is not a PfrDepCode");
        }
    }

    public class PfrDepCodeFactory : IPfrDepCodeFactory
    {
        protected const string _pfrDepCodePattern = @"^[0-9]{3}-[0-9]{3}$";

        public bool CanParce(String PfrDepCodeString)
        {
            if (String.IsNullOrEmpty(PfrDepCodeString))
                return false;

            if (Regex.IsMatch(PfrDepCodeString, _pfrDepCodePattern))
                return true;
            else return false;
        }

        public IPfrDepCode Parce(String PfrDepCodeString)
        {
            // Unlike CanParce there is no null check here, so a null string reaches Regex.IsMatch,
            // which throws ArgumentNullException. "123-45" fails the anchored pattern and throws
            // ApplicationException.
            if (Regex.IsMatch(PfrDepCodeString, _pfrDepCodePattern))
                return new PfrDepCode(PfrDepCodeString);
            else throw new ApplicationException(Text.InvalidPfrDepCode);
        }
    }

}
