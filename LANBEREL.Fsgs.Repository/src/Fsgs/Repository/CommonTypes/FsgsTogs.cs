/*
 * Validates and wraps identifiers written as two digits, a hyphen and two digits. FsgsTogsFactory
 * checks the text and builds an FsgsTogs that keeps it unchanged. Equality and ordering of
 * FsgsTogs values depend only on that stored text.
 */
using System;
using System.Text.RegularExpressions;
using LANBEREL.Resources.Fsgs;

namespace LANBEREL.Fsgs.Repository.CommonTypes
{
    internal class FsgsTogs : IFsgsTogs, IComparable
    {
        protected string _stringRepresentation;

        public FsgsTogs(string stringRepresentation)
        {
            this._stringRepresentation = stringRepresentation;
        }

        #region IFsgsTogs Members

        public string StringRepresentation
        {
            get { return _stringRepresentation; }
        }

        public bool IsEqualTo(IFsgsTogs otherFsgsTogs)
        {
            return _stringRepresentation.Equals(otherFsgsTogs.StringRepresentation);
        }

        /// <summary>
        /// Uses string.CompareTo on the two texts, so "01-05" sorts before "02-01". A null argument
        /// gives 1, and a non-IFsgsTogs argument raises ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
                return 1;
            IFsgsTogs otherFsgsTogs = (obj as IFsgsTogs);
            if (otherFsgsTogs != null)
                return _stringRepresentation.CompareTo(otherFsgsTogs.StringRepresentation);
            else
                throw new ArgumentException($"Object is not a {nameof(FsgsTogs)}");
        }

        #endregion IFsgsTogs Members
    }

    public class FsgsTogsFactory : IFsgsTogsFactory
    {
        /// <summary>
        /// Exactly five characters: "12-34" passes, while "1-234", "12 34" and "123-45" fail.
        /// </summary>
        protected const string _fsgsTogsPattern = @"^[0-9]{2}-[0-9]{2}$";

        public FsgsTogsFactory()
        {
        }

        #region IFsgsTogsFactory Members

        public bool CanParce(string FsgsTogsString)
        {
            if (string.IsNullOrEmpty(FsgsTogsString))
                return false;
            if (Regex.IsMatch(FsgsTogsString, _fsgsTogsPattern))
                return true;
            return false;
        }

        /// <summary>
        /// Unlike CanParce, null input is not screened first, so Regex.IsMatch raises
        /// ArgumentNullException; any other mismatch raises ApplicationException with the resource
        /// message.
        /// </summary>
        public IFsgsTogs Parce(string FsgsTogsString)
        {
            if (Regex.IsMatch(FsgsTogsString, _fsgsTogsPattern))
                return new FsgsTogs(FsgsTogsString);
            else throw new ApplicationException(Text.InvalidFsgsTogs);
        }

        #endregion IFsgsTogsFactory Members

    }
}
