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
    /// Представляет базовую реализацию механизма перевода сообщений об 
    /// ошибках
    /// </summary>
    public abstract class BaseTranslator : ITalmetraTranslator
    {
        /// <summary>
        /// Путь до файла с шаблонами стандартных сообщений об ошибках
        /// </summary>
        private const string errTemplatesPath =
            "LANBEREL.TalmetraTranslation.SchemaDescription.DefaultErrorTemplates.xml";

        /// <summary>
        /// Коллекция сообщений об стандартных ошибках
        /// </summary>
        private IList<ErrorMessagesTypeErrorMessage> _defaultErrorTemplates;

        /// <summary>
        /// Переводит сообщение об ошибке
        /// </summary>
        /// <param name="error">Объект ошибки</param>
        /// <returns>Список сообщений об ошибках</returns>
        public abstract IEnumerable<ITalmetraError> Translate(ITalmetraError error);

        /// <summary>
        /// Инициализирует экземпляр <see cref="BaseTranslator"/> по умолчанию
        /// </summary>
        public BaseTranslator()
        {
            // Templates are loaded once per instance, so every subclass pays for reading the
            // embedded resource at construction time, before its own constructor body runs.
            _defaultErrorTemplates = GetDefaultErrorMessages();
        }

        /// <summary>
        /// Возвращает стандартное сообщение об ошибке
        /// </summary>
        /// <param name="tagDescription">Описание тега, в котором 
        /// возникла ошибка</param>
        /// <param name="errorType">Тип ошибки</param>
        /// <returns>Строка сообщения об ошибки</returns>
        protected virtual string GetStandartTranslationString(string tagDescription, ValidationErrorType errorType)
        {
            // Single throws if the template file has no entry, or more than one, for this error
            // type. The template's {0} placeholder receives the tag description, so a template
            // "Field {0} is invalid" with description "Amount" yields "Field Amount is invalid".
            return string.Format(_defaultErrorTemplates.Single(e => e.ValidationErrorType == errorType).MessageText,
                tagDescription);
        }

        /// <summary>
        /// Получает стандартные шаблоны сообщений об ошибках
        /// </summary>
        /// <returns>Коллекция шаблонов сообщений об ошибках</returns>
        private IList<ErrorMessagesTypeErrorMessage> GetDefaultErrorMessages()
        {
            // The resource name must match the embedded file's full manifest name exactly; an
            // unknown name gives a null stream and XmlReader.Create throws.
            var rdr = XmlReader.Create(typeof(ErrorMessagesType).Assembly
                .GetManifestResourceStream(errTemplatesPath));
            var deserializer = new XmlSerializer(typeof(ErrorMessagesType));
            // The deserializer creates the list in the constructor, so an empty template file
            // yields an empty list rather than null.
            return ((ErrorMessagesType)deserializer.Deserialize(rdr)).ErrorMessages;
        }
    }
}
