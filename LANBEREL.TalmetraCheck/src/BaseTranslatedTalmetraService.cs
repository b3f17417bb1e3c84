using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.TalmetraCore.Enums;
using LANBEREL.TalmetraTranslation;

namespace LANBEREL.TalmetraCheck
{
    /// <summary>
    /// Сервис ФЛК, переводящий сообщения об ошибках на язык пользователя.
    /// </summary>
    public abstract class BaseTranslatedTalmetraService : ITalmetraService
    {
        public abstract ITalmetraResult Check(Stream data);

        /// <summary>
        /// Each error gets the texts of the first translator that knows it; an error that no
        /// translator knows is kept as it was. With no translation types given (or Default) the
        /// schema description is tried first, then the schema annotations.
        /// </summary>
        protected ITalmetraResult Translate(ITalmetraResult result, Stream xsdStream, string version, string descriptionSchema, List<TalmetraTranslationType> translationTypes)
        {
            var translators = CreateTranslators(xsdStream, version, descriptionSchema, translationTypes);
            if (translators.Count == 0)
                return result;

            var errors = new List<ITalmetraError>();
            foreach (var error in result.Errors)
            {
                var translated = translators
                    .Select(t => t.Translate(error).ToList())
                    .FirstOrDefault(e => e.Count > 0);
                errors.AddRange(translated ?? new List<ITalmetraError> { error });
            }

            return new TalmetraResult(errors);
        }

        private static List<ITalmetraTranslator> CreateTranslators(Stream xsdStream, string version, string descriptionSchema, List<TalmetraTranslationType> translationTypes)
        {
            var types = translationTypes == null || translationTypes.Count == 0 || translationTypes.Contains(TalmetraTranslationType.Default)
                ? new List<TalmetraTranslationType> { TalmetraTranslationType.BySchemaDescription, TalmetraTranslationType.ByAnnotations }
                : translationTypes;

            var translators = new List<ITalmetraTranslator>();
            foreach (var type in types.Distinct())
            {
                if (type == TalmetraTranslationType.BySchemaDescription && !string.IsNullOrEmpty(descriptionSchema))
                    translators.Add(new BySchemaDescriptionTranslator(descriptionSchema, version));
                else if (type == TalmetraTranslationType.ByAnnotations && xsdStream != null)
                    translators.Add(new ByAnnatationTranslator(xsdStream));
            }
            return translators;
        }
    }
}
