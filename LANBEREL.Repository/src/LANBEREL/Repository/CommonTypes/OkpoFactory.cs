/*
 * Recognizes an OKPO string and wraps it in an Okpo typed by length: ten digits gives Individual,
 * and eight digits gives Legal. CanParce reports whether either pattern matches without throwing,
 * and Parce applies the same patterns in the same order and throws otherwise.
 */
namespace LANBEREL.Repository.CommonTypes
{
    using System.Text.RegularExpressions;
    using LANBEREL.Repository.Enums;
    using Resources = LANBEREL.Repository.Resources;

	public class OkpoFactory : IOkpoFactory
    {
        #region Consts
        protected const string _okpoPatternIndividual = "^[0-9]{10}$";
        protected const string _okpoPatternLegal = "^[0-9]{8}$";
        #endregion

        #region Constructors
        public OkpoFactory() { }
        #endregion

        #region Public methods
        public bool CanParce(string okpoString)
        {
            // Null or empty returns false here, whereas Parce passes null straight to
            // Regex.IsMatch, which throws ArgumentNullException.
            if (string.IsNullOrEmpty(okpoString))
                return false;

            // Anchored patterns: the whole string must be exactly ten or exactly eight digits.
            if (Regex.IsMatch(okpoString, _okpoPatternIndividual))
                return true;

            if (Regex.IsMatch(okpoString, _okpoPatternLegal))
                return true;

            return false;
        }

        /// <summary>
        /// The two patterns cannot both match, so the check order only decides which test runs
        /// first.
        /// </summary>
        public IOkpo Parce(string okpoString)
        {
            if (Regex.IsMatch(okpoString, _okpoPatternIndividual))
                return new Okpo(OkpoType.Individual, okpoString);

            if (Regex.IsMatch(okpoString, _okpoPatternLegal))
                return new Okpo(OkpoType.Legal, okpoString);

            // Thrown when the string is neither eight nor ten digits.
            throw new System.ApplicationException(Resources.InvalidOKPO);
        }
        #endregion
    }
}
