/*
 * Creates seller-side file names and can also check a name against the expected layout.
 * CreateFormName starts from ON_NSCHFDOPPR, swapped for its MARK or PROS variant by two flag
 * parameters with MARK checked first. It then adds sender id, recipient id, form date as yyyyMMdd
 * and file name. IsValid matches a name against the regex below, which accepts the plain, MARK and
 * PROS prefixes.
 */
using System;
using System.Text.RegularExpressions;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.FormInfrastructure.NameCreators
{
	/// <summary>
	/// Продавец. Универсальный передаточный документ.
	/// </summary>
	public class UPDSeller1115131NameCreator : IFormNameCreator
    {
        /// <summary>
        /// The pattern is anchored only at the start, so extra text after the last part still
        /// matches. Each id is 10 to 50 letters, digits or hyphens, the date is any eight digits
        /// with no calendar check, and the last part is 1 to 36 such characters. Case is ignored.
        /// </summary>
        private static readonly Regex UPDSeller1115131 = new Regex(
            @"^ON_NSCHFDOPPR(MARK|PROS)?_(?<custumerId>[a-zA-Z\d\-]{10,50})_(?<submiterId>[a-zA-Z\d\-]{10,50})_(?<year>\d{4})(?<month>\d{2})(?<day>\d{2})_(?<uid>[a-zA-Z\d\-]{1,36})",
            RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.Compiled | RegexOptions.CultureInvariant);

        /// <summary>
        /// Regex.Match throws ArgumentNullException for a null name.
        /// </summary>
        public bool IsValid(string name)
        {
            return UPDSeller1115131.Match(name).Success;
        }

        /// <summary>
		/// Создание имени формы по списку параметров.
		/// </summary>
		/// <param name="paramsCatalog">Список параметров заполнения документа.</param>
		/// <returns>Имя выходного файла.</returns>
		public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
		{
		    string prefix = "ON_NSCHFDOPPR";
			var formDate = paramsCatalog.GetParameter(FormNameCreateParams.FormDate);
			var documentSenderId = paramsCatalog.GetParameter(FormNameCreateParams.DocumentSenderId);
			var documentRecipientId = paramsCatalog.GetParameter(FormNameCreateParams.DocumentRecipientId);
			var documentFileName = paramsCatalog.GetParameter(FormNameCreateParams.DocumentFileName);
            var isTestingForm = paramsCatalog.GetParameter(FormNameCreateParams.IsMarkCheckForm);
            var isProsForm = paramsCatalog.GetParameter(FormNameCreateParams.IsTalmetraProsForm);
            if (isTestingForm != null && Convert.ToBoolean(isTestingForm))
                prefix = "ON_NSCHFDOPPRMARK";
            else if (isProsForm != null && Convert.ToBoolean(isProsForm))
                prefix = "ON_NSCHFDOPPRPROS";

            // An empty string is returned when any of the four parameters is missing; IsValid
            // rejects such a result.
            if (formDate != null && documentSenderId != null && documentRecipientId != null && documentFileName != null)
			{
				var fDate = Convert.ToDateTime(formDate);
				var docSenderId = Convert.ToString(documentSenderId);
				var docRecipientId = Convert.ToString(documentRecipientId);
				var docFileName = Convert.ToString(documentFileName);

				return string.Format("{0}_{{0}}_{{1}}_{{2}}_{{3}}".SetParams(prefix), docSenderId, docRecipientId, fDate.ToString("yyyyMMdd"), docFileName);
			}
			return string.Empty;
		}
	}
}
