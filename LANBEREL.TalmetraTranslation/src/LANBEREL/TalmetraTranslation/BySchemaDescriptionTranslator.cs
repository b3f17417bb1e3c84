using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.TalmetraCore.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.TalmetraTranslation
{
    /// <summary>
    /// Представляет механизм перевода сообщений об ошибках ФЛК,
    /// основанный на файле описания схемы
    /// </summary>
    public class BySchemaDescriptionTranslator : BaseTranslator
    {
        #region Fields

        /// <summary>
        /// Объект описания схемы
        /// </summary>
        private SchemaDescription _schemaDescription;

        /// <summary>
        /// Версия, для который будет производиться перевод сообщений об ошибках
        /// </summary>
        private string _xsdSchemaVersion;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Инициализирует экземпляр <see cref="BySchemaDescriptionTranslator"/>
        /// </summary>
        /// <param name="schemaDescriptionName">Имя описания схемы</param>
        /// <param name="xsdSchemaVersion">Версия схемы валидации</param>
        public BySchemaDescriptionTranslator(string schemaDescriptionName, string xsdSchemaVersion)
        {
            // A null version becomes empty so version comparisons in FiltrateByVersions never
            // receive null.
            _xsdSchemaVersion = xsdSchemaVersion ?? string.Empty;
            LoadSchemaDescription(schemaDescriptionName);
        }

        /// <summary>
        /// Инициализирует экземпляр <see cref="BySchemaDescriptionTranslator"/>
        /// </summary>
        /// <param name="schemaDescriptionStream">Поток файла описания схемы</param>
        /// <param name="xsdSchemaVersion">Версия схемы валидации</param>
        public BySchemaDescriptionTranslator(Stream schemaDescriptionStream, string xsdSchemaVersion)
        {
            _xsdSchemaVersion = xsdSchemaVersion ?? string.Empty;
            DeserializeSchemaStream(schemaDescriptionStream);
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Переводит сообщение об ошибке
        /// </summary>
        /// <param name="error">Объект ошибки</param>
        /// <returns>Список сообщений об ошибках</returns>
        public override IEnumerable<ITalmetraError> Translate(ITalmetraError error)
        {
            IList<ITalmetraError> talmetraErrors = new List<ITalmetraError>();

            // Business errors are never translated; Schematron errors are matched against checks;
            // every other source falls through to XSD handling below.
            if (error.TalmetraErrorSource == TalmetraCore.Enums.TalmetraErrorSource.Custom)
            {
                return talmetraErrors;
            }

            if (error.TalmetraErrorSource == TalmetraCore.Enums.TalmetraErrorSource.BySchematron)
            {
                var schematronError = error as ISchematronTalmetraError;
                // The first check wins where the error context contains the check's context as a
                // substring and the target tag equals the check path exactly. A missing
                // description or missing check list gives no match and an empty result.
                SchematronCheckType schemaCheck = _schemaDescription?.ShematronChecks?.FirstOrDefault(c =>
                    !schematronError.Context.IsNullEmptyOrWhiteSpace() && 
                    schematronError.Context.Contains(c.Context) && 
                    !schematronError.TargetTag.IsNullEmptyOrWhiteSpace() && 
                    schematronError.TargetTag == c.Path);

                if (schemaCheck == null)
                {
                    return talmetraErrors;
                }

                var translatedError = (schematronError).Clone();
                var translatedSchemaError = translatedError as ISchematronTalmetraError;

                translatedSchemaError.SetTranslatedText(schemaCheck.Description);

                talmetraErrors.Add(translatedError);

                return talmetraErrors;
            }

            // Any source other than Business or Schematron is assumed to be an XSD error; if the
            // cast fails, the next line throws on null.
            var xsdError = error as IXsdTalmetraError;

            var errorType = xsdError.ErrorType;

            foreach (var errorTag in xsdError.TagPathes)
            {
                TagType finded = FindDescriptionTag(errorTag);

                // Requirement comes from the last tag of the path, while the description is looked
                // up by walking the whole path.
                var isRequired = errorTag.LastTag.IsRequired;
                //Если нашли описание, заполняем ошибку
                if (finded != null &&
                    GetNeedDisplayState(finded, isRequired, errorType))
                {
                    var translatedError = error.Clone();
                    var translatedSchemaError = translatedError as IXsdTalmetraError;

                    //Проверяем переопределения сообщений об ошибках
                    if (finded.ErrorMessages != null)
                    {
                        // A per-tag override for this error type takes priority over the default
                        // template. Single throws if the tag declares two overrides for the same
                        // type.
                        if (finded.ErrorMessages.Any(m => m.ValidationErrorType == errorType))
                        {
                            var localErrorMessages = finded.ErrorMessages.Single(m => m.ValidationErrorType == errorType).MessageText;
                            translatedSchemaError.SetTranslatedText(string.Format(localErrorMessages, finded.Description));
                            talmetraErrors.Add(translatedError);

                            // Skips the default template so the override is not replaced.
                            continue;
                        }
                    }

                    //Если нет - ищем в стандартных
                    translatedError.Description = GetStandartTranslationString(finded.Description,
                        errorType);
                    // Both Description and the translated text get the same default-template
                    // message.
                    translatedSchemaError.SetTranslatedText(GetStandartTranslationString(finded.Description,
                        errorType));

                    talmetraErrors.Add(translatedError);
                }
            }

            return talmetraErrors;
        }

        /// <summary>
        /// Проверят необходимость отображения сообщения об ошибке
        /// </summary>
        /// <param name="findedTag">Найденный элемент в описании схемы</param>
        /// <param name="isRequired">Признак является ли элемент обязательным или нет</param>
        /// <param name="errorType">Тип ошибки</param>
        /// <returns>Признак необходимости отображения сообщения об ошибке</returns>
        private bool GetNeedDisplayState(TagType findedTag, bool? isRequired, ValidationErrorType errorType)
        {
            //Если описание упало на обязательное поле
            if(isRequired.HasValue && isRequired.Value)
            {
                // Only an explicit true counts as required; a null requirement falls through to
                // the error-type filter, unlike the annotation translator.
                return true;
            }

            //Если описание упало на необязательную сущность - проверяем тип ошибки
            switch (errorType)
            {
                case ValidationErrorType.ElementNotAllowed:
                case ValidationErrorType.AttributeNotAllowed:
                case ValidationErrorType.UnexpectedValueFound:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Ищет проблемный тег в описании схемы
        /// </summary>
        /// <param name="errorTag">Тег схемы</param>
        /// <returns>Объект описания тега</returns>
        private TagType FindDescriptionTag(ITagPath errorTag)
        {
            ITagPath currentTagPath = errorTag;
            TagType translationTag = null;

            // Walks the error path and the description tree together, one level per step, stopping
            // at the first level with no matching description or at the end of the path.
            while (true)
            {
                //Обходим схему
                if (translationTag == null)
                {
                    //Если нет перевода - ищем на верхнем уровне
                    IEnumerable<TagType> finded = _schemaDescription.Tags?.Where(t => t.Name == currentTagPath.Tag);
                    translationTag = FiltrateByVersions(finded);
                }
                else
                {
                    //Если есть компонент - ищем вложенный
                    IEnumerable<TagType> finded = translationTag.Tags?.Where(t => t.Name == currentTagPath.Tag);
                    translationTag = FiltrateByVersions(finded);
                }

                //Если нашли компонент и компонент не конечный- вложенный, углубляемся
                if (translationTag != null && !translationTag.Name.IsNullEmpty() && currentTagPath.NextTag != null)
                {
                    currentTagPath = currentTagPath.NextTag;
                }
                else
                {
                    break;
                }

            }

            //Если нашли и дошли до конечного компонента, выводим
            if (translationTag != null && currentTagPath.IsEndOfPath && currentTagPath.Tag == translationTag.Name)
            {
                return translationTag;
            }

            return null;
        }

        /// <summary>
        /// Фильтрует найденную коллекцию описания тегов по версии схемы
        /// </summary>
        /// <param name="findedTags">Найденная коллекция</param>
        /// <returns>Тег описания схемы</returns>
        private TagType FiltrateByVersions(IEnumerable<TagType> findedTags)
        {
            // Count() enumerates the Where query once here and again in the loop; both are cheap
            // over in-memory arrays.
            if (findedTags == null || findedTags.Count() == 0)
            {
                return null;
            }

            TagType validTag = null;

            foreach (var tag in findedTags)
            {
                // An untagged (version-less) entry is kept as a fallback; only the first such
                // entry is kept.
                if (tag.ForVersions == null || tag.ForVersions.Length == 0)
                {
                    if (validTag == null)
                    {
                        validTag = tag;
                        continue;
                    }
                }

                // An entry that lists the current version wins at once over any fallback. For
                // version "2" with entries [none] and ["1","2"], the second is returned.
                if (tag.ForVersions != null && tag.ForVersions.Any(v => v == _xsdSchemaVersion))
                {
                    validTag = tag;
                    break;
                }
            }


            return validTag;
        }

        /// <summary>
        /// Загружает описание XSD-схемы
        /// </summary>
        /// <param name="schemaDescriptionName">Название схемы</param>
        private void LoadSchemaDescription(string schemaDescriptionName)
        {
            Stream schemaDescriptionStream = GetShemaDescriptionStream(schemaDescriptionName);

            DeserializeSchemaStream(schemaDescriptionStream);
        }

        /// <summary>
        /// Десерелизует поток с данными описания схемы
        /// </summary>
        /// <param name="schemaStream">Поток</param>
        private void DeserializeSchemaStream(Stream schemaStream)
        {
            var rdr = XmlReader.Create(schemaStream);
            var deserializer = new XmlSerializer(typeof(SchemaDescription));
            _schemaDescription = (SchemaDescription)deserializer.Deserialize(rdr);
        }

        /// <summary>
        /// Возвращает поток со схемой описания схемы
        /// </summary>
        /// <returns>Поток со схемой описания схемы</returns>
        private Stream GetShemaDescriptionStream(string schemaDescriptionName)
        {
            var currentAssembly = typeof(SchemaDescription).Assembly;

            // Resources are matched by substring, so the first manifest name containing the given
            // name is used. If none matches, a null name is passed on and
            // GetManifestResourceStream throws.
            var resourceString =
                currentAssembly.GetManifestResourceNames().FirstOrDefault(r => r.Contains(schemaDescriptionName));

            return currentAssembly.GetManifestResourceStream(resourceString);
        }
        #endregion Methods
    }
}
