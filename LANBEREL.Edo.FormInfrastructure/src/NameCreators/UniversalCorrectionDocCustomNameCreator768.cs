/*
 * Builds file names for the buyer title of a correction document. The name is the
 * ON_NKORSCHFDOPPOK prefix, optionally followed by MARK or PROS, then sender id, recipient id,
 * form date and file name separated by underscores. Both suffix flags and the date come from the
 * parameter catalog. When any of the four name parts is missing, the method returns an empty
 * string.
 */
using System;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.FormInfrastructure.NameCreators
{
    /// <summary>
    /// Формат титула исправления универсального корректировочного документа.
    /// </summary>
    public class UniversalCorrectionDocCustomNameCreator768 : IFormNameCreator
    {
        /// <summary>
        /// Создание имени формы по списку параметров.
        /// </summary>
        /// <param name="paramsCatalog">Список параметров заполнения документа.</param>
        /// <returns>Имя выходного файла.</returns>
        public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
        {
            const string prefix = "ON_NKORSCHFDOPPOK";
            string formNamePrefix = prefix;
            var formDate = paramsCatalog.GetParameter(FormNameCreateParams.FormDate);
            var documentSenderId = paramsCatalog.GetParameter(FormNameCreateParams.DocumentSenderId);
            var documentRecipientId = paramsCatalog.GetParameter(FormNameCreateParams.DocumentRecipientId);
            var documentFileName = paramsCatalog.GetParameter(FormNameCreateParams.DocumentFileName);
            var isTestingForm = paramsCatalog.GetParameter(FormNameCreateParams.IsMarkCheckForm);
            var isProsForm = paramsCatalog.GetParameter(FormNameCreateParams.IsTalmetraProsForm);
            // The MARK flag is checked first, so a true MARK flag wins over PROS. A null flag
            // counts as false, while one Convert.ToBoolean cannot read throws.
            if (isTestingForm != null && Convert.ToBoolean(isTestingForm))
                formNamePrefix = prefix + "MARK";
            else if (isProsForm != null && Convert.ToBoolean(isProsForm))
                formNamePrefix += "PROS";

            if (formDate != null && documentSenderId != null && documentRecipientId != null && documentFileName != null)
            {
                // Only the date is kept (yyyyMMdd), so any time of day gives the same eight
                // digits, for example ON_NKORSCHFDOPPOKMARK_sender_recipient_yyyyMMdd_file.
                var fDate = Convert.ToDateTime(formDate);
                var docSenderId = Convert.ToString(documentSenderId);
                var docRecipientId = Convert.ToString(documentRecipientId);
                var docFileName = Convert.ToString(documentFileName);

                return string.Format("{0}_{{0}}_{{1}}_{{2}}_{{3}}".SetParams(formNamePrefix), docSenderId, docRecipientId, fDate.ToString("yyyyMMdd"), docFileName);
            }
            return string.Empty;
        }
    }
}
