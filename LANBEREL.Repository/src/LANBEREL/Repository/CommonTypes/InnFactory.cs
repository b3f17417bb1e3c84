/*
 * Recognizes an INN string and wraps it in an Inn typed by length: exactly ten digits gives Legal,
 * and exactly twelve digits gives Individual. CanParce is the check that never throws, while Parce
 * applies the same two patterns and throws when neither matches, so callers check first.
 */
namespace LANBEREL.Repository.CommonTypes
{
    using System.Text.RegularExpressions;
    using LANBEREL.Repository.Enums;
    using Resources = LANBEREL.Repository.Resources;

	public class InnFactory : IInnFactory
    {
        #region Consts
        protected const string _legalInnPattern = "^[0-9]{10}$";
        protected const string _individualInnPattern = "^[0-9]{12}$";
        #endregion

        #region Constructors
        public InnFactory() { }
        #endregion

        #region Public methods
        /// <summary>
        /// Null or empty returns false, so a true result here means Parce will not receive null.
        /// </summary>
        public bool CanParce(string innString)
        {
            if (string.IsNullOrEmpty(innString))
                return false;

            if (Regex.IsMatch(innString, _legalInnPattern))
                return true;

            if (Regex.IsMatch(innString, _individualInnPattern))
                return true;

            return false;
        }

        public IInn Parce(string innString)
        {
            if (Regex.IsMatch(innString, _legalInnPattern))
                return new Inn(InnType.Legal, innString);

            if (Regex.IsMatch(innString, _individualInnPattern))
                return new Inn(InnType.Individual, innString);

            throw new System.ApplicationException(Resources.InvalidInn);
        }
        #endregion
    }
}
