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
        protected const string _ogrnPatternIndividual = "[0-9]{15}";
        protected const string _ogrnPatternLegal = "[0-9]{13}";
        #endregion

        #region Constructors
        public OgrnFactory() { }
        #endregion

        #region Public methods
        public bool CanParce(string ogrnString)
        {
            if (string.IsNullOrEmpty(ogrnString))
                return false;

            // Unanchored patterns match a digit run anywhere, so the fifteen-digit test must come
            // first, or a fifteen-digit value would be typed Legal.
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

            // Thrown when no run of thirteen digits is found.
            throw new System.ApplicationException(Resources.InvalidOgrn);
        }
        #endregion
    }
}
