/*
 * Produces names for the seller-side correction format under the ON_NKORSCHFDOPPR prefix. Two
 * boolean parameters extend it to ON_NKORSCHFDOPPRMARK or ON_NKORSCHFDOPPRPROS. After the prefix
 * come sender id, recipient id, form date and file name.
 */
using System;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.FormInfrastructure.NameCreators
{
	/// <summary>
	/// Формат исправления УПД.
	/// </summary>
    public class _1115133NameCreator : IFormNameCreator
	{
		/// <summary>
		/// Создание имени формы по списку параметров.
		/// </summary>
		/// <param name="paramsCatalog">Список параметров заполнения документа.</param>
		/// <returns>Имя выходного файла.</returns>
		public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
		{
            const string prefix = "ON_NKORSCHFDOPPR";
            string formNamePrefix = prefix;
			var formDate = paramsCatalog.GetParameter(FormNameCreateParams.FormDate);
			var documentSenderId = paramsCatalog.GetParameter(FormNameCreateParams.DocumentSenderId);
			var documentRecipientId = paramsCatalog.GetParameter(FormNameCreateParams.DocumentRecipientId);
			var documentFileName = paramsCatalog.GetParameter(FormNameCreateParams.DocumentFileName);
            var isTestingForm = paramsCatalog.GetParameter(FormNameCreateParams.IsMarkCheckForm);
            var isProsForm = paramsCatalog.GetParameter(FormNameCreateParams.IsTalmetraProsForm);
            // Only one suffix is appended: the PROS flag is read only when the MARK flag is null
            // or false.
            if (isTestingForm != null && Convert.ToBoolean(isTestingForm))
                formNamePrefix += "MARK";
            else if (isProsForm != null && Convert.ToBoolean(isProsForm))
                formNamePrefix += "PROS";

            // A null in any of the four parts gives an empty string, while the flags themselves
            // are optional.
            if (formDate != null && documentSenderId != null && documentRecipientId != null && documentFileName != null)
			{
				var fDate = Convert.ToDateTime(formDate);
				var docSenderId = Convert.ToString(documentSenderId);
				var docRecipientId = Convert.ToString(documentRecipientId);
				var docFileName = Convert.ToString(documentFileName);
				// Convert.ToString turns the id and file-name values into text. With sender S,
				// recipient R and file F, the result reads ON_NKORSCHFDOPPR_S_R_yyyyMMdd_F, with
				// the date as eight digits.
				return string.Format("{0}_{{0}}_{{1}}_{{2}}_{{3}}".SetParams(formNamePrefix), docSenderId, docRecipientId, fDate.ToString("yyyyMMdd"), docFileName);
			}
			return string.Empty;
		}
	}
}
