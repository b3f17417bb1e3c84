/*
 * Builds output file names with its own prefix instead of using BaseEDONameCreator. The prefix
 * gets a MARK suffix when the IsMarkCheckForm parameter is true. The name is the prefix, sender
 * id, recipient id, form date as yyyyMMdd and file name, joined by underscores.
 */
using System;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.FormInfrastructure.NameCreators
{
	/// <summary>
	///     Генератор имен для документов с префиксом DP_PRIRASXPRIN.
	/// </summary>
	public class NameCreator1175014_501 : IFormNameCreator
	{
		#region IFormNameCreator Members

		/// <summary>
		///     Создание имени формы по списку параметров.
		/// </summary>
		/// <param name="paramsCatalog">Список параметров заполнения документа.</param>
		/// <returns>Имя выходного файла.</returns>
		public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
		{
			var prefix = "DP_PRIRASXPRIN";
			var formDate = paramsCatalog.GetParameter(FormNameCreateParams.FormDate);
			var documentSenderId = paramsCatalog.GetParameter(FormNameCreateParams.DocumentSenderId);
			var documentRecipientId = paramsCatalog.GetParameter(FormNameCreateParams.DocumentRecipientId);
			var documentFileName = paramsCatalog.GetParameter(FormNameCreateParams.DocumentFileName);
            var isMarkCheckForm = paramsCatalog.GetParameter(FormNameCreateParams.IsMarkCheckForm);
		    // The flag is converted before the required parameters are checked. So a value
		    // Convert.ToBoolean cannot read, such as a string other than true or false, throws
		    // even when the name would come out empty.
		    if (isMarkCheckForm != null && Convert.ToBoolean(isMarkCheckForm))
		    {
		        prefix = "DP_PRIRASXPRINMARK";
            }
            // If any one of the four parameters is missing, the result is an empty string.
            if (formDate != null && documentSenderId != null && documentRecipientId != null && documentFileName != null)
			{
				var fDate = Convert.ToDateTime(formDate);
				var docSenderId = documentSenderId.ToString();
				var docRecipientId = documentRecipientId.ToString();
				var docFileName = documentFileName.ToString();
                return "{0}_{1}_{2}_{3}_{4}".SetParams(prefix, docSenderId, docRecipientId, fDate.ToString("yyyyMMdd"), docFileName);
			}
			return string.Empty;
		}
		#endregion
	}
}
