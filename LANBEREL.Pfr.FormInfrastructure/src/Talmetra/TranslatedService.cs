/*
 * Lets subclasses translate a Talmetra check result without doing a check. Translate creates a
 * private Translator, derived from BaseTranslatedTalmetraService, and Run hands the arguments to
 * that base class's own Translate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LANBEREL.TalmetraCheck;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.TalmetraCore.Enums;

namespace LANBEREL.Pfr.FormInfrastructure.Talmetra
{
    /// <summary>
    /// Проверка, переводящая сообщения об ошибках ФЛК на язык пользователя переводчиками
    /// <see cref="BaseTranslatedTalmetraService"/>.
    /// </summary>
    public abstract class TranslatedService
    {
        protected ITalmetraResult Translate(ITalmetraResult result, Stream xsdStream, string version, string descriptionSchema, List<TalmetraTranslationType> translationTypes)
        {
            // Each call builds a new Translator, so no state carries over between translations.
            return new Translator().Run(result, xsdStream, version, descriptionSchema, translationTypes);
        }

        /// <summary>
        /// Дает доступ к переводу результата; сама ничего не проверяет.
        /// </summary>
        private sealed class Translator : BaseTranslatedTalmetraService
        {
            public override ITalmetraResult Check(Stream data)
            {
                // Translator exists only for translation, so any attempt to check data with it
                // throws.
                throw new NotSupportedException();
            }

            public ITalmetraResult Run(ITalmetraResult result, Stream xsdStream, string version, string descriptionSchema, List<TalmetraTranslationType> translationTypes)
            {
                // Arguments go to the base Translate unchanged.
                return Translate(result, xsdStream, version, descriptionSchema, translationTypes);
            }
        }
    }
}
