namespace LANBEREL.Repository.CommonTypes
{
    using System.Text.RegularExpressions;
    using LANBEREL.Repository.Enums;
    using Resources = LANBEREL.Repository.Resources;

	/// <summary>
	/// Recognises a registration number: fifteen digits for individuals, thirteen for legal
	/// entities.
	/// </summary>
	public class OgrnFactory : IOgrnFactory
    {
        #region Consts
        protected const string _ogrnPatternIndividual = "^[0-9]{15}\\z";
        protected const string _ogrnPatternLegal = "^[0-9]{13}\\z";
        #endregion

        #region Constructors
        public OgrnFactory() { }
        #endregion

        #region Public methods
        public bool CanParce(string ogrnString)
        {
            if (string.IsNullOrEmpty(ogrnString))
                return false;

            // Each pattern must match the whole value, so a fifteen-digit value is typed
            // Individual and a thirteen-digit value Legal.
            if (Regex.IsMatch(ogrnString, _ogrnPatternIndividual))
                return true;

            if (Regex.IsMatch(ogrnString, _ogrnPatternLegal))
                return true;

            return false;
        }

        public IOgrn Parce(string ogrnString)
        {
            if (Regex.IsMatch(ogrnString, _ogrnPatternIndividual))
                return new Ogrn(OgrnType.Individual, ogrnString);

            if (Regex.IsMatch(ogrnString, _ogrnPatternLegal))
                return new Ogrn(OgrnType.Legal, ogrnString);

            // Thrown when the value is not exactly thirteen or fifteen digits.
            throw new System.ApplicationException(Resources.InvalidOgrn);
        }
        #endregion
    }
}
