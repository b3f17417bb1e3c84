/*
 * Validates and wraps OKPO-style identifier strings. FsgsOkpoFactory checks the text against a
 * pattern of 8 to 10 digits and, on success, returns an FsgsOkpo that holds the text unchanged.
 * FsgsOkpo compares and orders values only through that stored string, so two values are equal
 * exactly when their texts match.
 */
using System;
using System.Text.RegularExpressions;
using LANBEREL.Resources.Fsgs;

namespace LANBEREL.Fsgs.Repository.CommonTypes
{
    internal class FsgsOkpo : IFsgsOkpo, IComparable
    {
        protected string _stringRepresentation;

        public FsgsOkpo(string stringRepresentation)
        {
            this._stringRepresentation = stringRepresentation;
        }

        #region IFsgsOkpo Members

        public string StringRepresentation
        {
            get { return _stringRepresentation; }
        }

        public bool IsEqualTo(IFsgsOkpo otherFsgsOkpo)
        {
            return _stringRepresentation.Equals(otherFsgsOkpo.StringRepresentation);
        }

        /// <summary>
        /// Orders by the stored strings with string.CompareTo. A null argument sorts before this
        /// value (returns 1), and an object that isn't an IFsgsOkpo raises ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
                return 1;
            IFsgsOkpo otherFsgsOkpo = (obj as IFsgsOkpo);
            if (otherFsgsOkpo != null)
                return _stringRepresentation.CompareTo(otherFsgsOkpo.StringRepresentation);
            else
                throw new ArgumentException($"Object is not a {nameof(FsgsOkpo)}");
        }

        #endregion IFsgsOkpo Members
    }

    public class FsgsOkpoFactory : IFsgsOkpoFactory
    {
        /// <summary>
        /// Digits only, 8 to 10 of them: "12345678" and "1234567890" pass, while "1234567" and
        /// "12-345678" fail.
        /// </summary>
        protected const string _FsgsOkpoPattern = @"^[0-9]{8,10}$";

        public FsgsOkpoFactory()
        {
        }

        #region IFsgsOkpoFactory Members

        public bool CanParce(string FsgsOkpoString)
        {
            if (string.IsNullOrEmpty(FsgsOkpoString))
                return false;
            if (Regex.IsMatch(FsgsOkpoString, _FsgsOkpoPattern))
                return true;
            return false;
        }

        public IFsgsOkpo Parce(string FsgsOkpoString)
        {
            if (Regex.IsMatch(FsgsOkpoString, _FsgsOkpoPattern))
                return new FsgsOkpo(FsgsOkpoString);
            else throw new ApplicationException(Text.InvalidFsgsOkpo);
        }

        #endregion IFsgsOkpoFactory Members
    }

}
