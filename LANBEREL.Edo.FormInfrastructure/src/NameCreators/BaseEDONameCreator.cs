/*
 * Base for name creators that differ only in their file-name prefix. CreateFormName reads four
 * parameters from the catalog and joins the subclass's Prefix, sender id, recipient id, form date
 * and file name with underscores.
 */
using System;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.FormInfrastructure.NameCreators
{
    /// <summary>
    /// Базовый класс генератора имен для форм ЭОК.
    /// </summary>
    public abstract class BaseEDONameCreator : IFormNameCreator
    {
        /// <summary>
        /// Префикс в имени файла.
        /// </summary>
        protected abstract string Prefix { get; }

        /// <summary>
        /// Создание имени формы по списку параметров.
        /// </summary>
        /// <param name="paramsCatalog">Список параметров заполнения документа.</param>
        /// <returns>Имя выходного файла.</returns>
        public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
        {
            var formDate = paramsCatalog.GetParameter(FormNameCreateParams.FormDate);
            var documentSenderId = paramsCatalog.GetParameter(FormNameCreateParams.DocumentSenderId);
            var documentRecipientId = paramsCatalog.GetParameter(FormNameCreateParams.DocumentRecipientId);
            var documentFileName = paramsCatalog.GetParameter(FormNameCreateParams.DocumentFileName);
            // All four parameters are required; if any of them is null the result is an empty
            // string instead of a name.
            if (formDate != null && documentSenderId != null && documentRecipientId != null && documentFileName != null)
            {
                // Convert.ToDateTime accepts a DateTime or a string parsed with the current
                // culture, and throws on anything it cannot convert.
                var fDate = Convert.ToDateTime(formDate);
                var docSenderId = Convert.ToString(documentSenderId);
                var docRecipientId = Convert.ToString(documentRecipientId);
                var docFileName = Convert.ToString(documentFileName);
                // The prefix is placed first, and the doubled braces stay as the placeholders that
                // string.Format then fills. Sender A, recipient B and file F give
                // Prefix_A_B_yyyyMMdd_F, with the date as eight digits.
                return string.Format("{0}_{{0}}_{{1}}_{{2}}_{{3}}".SetParams(Prefix), docSenderId, docRecipientId, fDate.ToString("yyyyMMdd"), docFileName);
            }
            return string.Empty;
        }
    }
}
