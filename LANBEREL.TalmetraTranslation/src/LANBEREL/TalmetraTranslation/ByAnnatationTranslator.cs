using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.TalmetraCore.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.TalmetraTranslation
{
    /// <summary>
    /// Механизм перевода сообщений об ошибках ФЛК, 
    /// основанный на поиске описания атрибута в аннотации 
    /// схемы к элементу
    /// </summary>
    public class ByAnnatationTranslator : BaseTranslator
    {
        #region Const

        /// <summary>
        /// Тег простого типа
        /// </summary>
        private const string simpleTypeTag = "simpleType";

        /// <summary>
        /// Тег сложного типа
        /// </summary>
        private const string complexTypeTag = "complexType";

        /// <summary>
        /// Тег аннотации
        /// </summary>
        private const string annotation = "annotation";

        /// <summary>
        /// Тег документации аннотации
        /// </summary>
        private const string documentation = "documentation";

        #endregion Const

        #region Fields

        /// <summary>
        /// Экземпляр схемы XSD
        /// </summary>
        private XDocument _schemaContent;

        /// <summary>
        /// Типы в схеме
        /// </summary>
        private List<XElement> _typesInSchema = new List<XElement>();

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Инициализирует экземпляр <see cref="ByAnnatationTranslator"/> по умолчанию
        /// </summary>
        /// <param name="schemaContent">Поток схемы</param>
        public ByAnnatationTranslator(Stream schemaContent)
        {
            // Rewinds a stream that may already have been read by the caller, such as during
            // validation; the stream must therefore be seekable. The multi-stream constructor does
            // not rewind.
            schemaContent.Position = 0;
            ConfigurateTranslator(schemaContent);
        }

        /// <summary>
        /// Инициализирует экземпляр <see cref="ByAnnatationTranslator"/> по умолчанию
        /// из нескольких схем
        /// </summary>
        /// <param name="schemasContent">Потоки схем</param>
        public ByAnnatationTranslator(IEnumerable<Stream> schemasContent)
        {
            ConfigurateTranslator(schemasContent);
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

            // Only schema (XSD) errors are handled; errors from any other source yield an empty
            // list rather than passing through untranslated.
            if (error.TalmetraErrorSource != TalmetraErrorSource.CommonByXSD)
            {
                return talmetraErrors;
            }

            // The cast assumes every XsdCheck error implements IXsdTalmetraError; otherwise the next
            // line throws on null.
            var xsdError = error as IXsdTalmetraError;

            var errorType = xsdError.ErrorType;

            // One error can point to several tag paths, and each path with a usable annotation
            // adds its own translated copy, so the result may hold more than one entry.
            foreach (var errorTag in xsdError.TagPathes)
            {
                ITagPath errTag = errorTag.LastTag;
                if (!errTag.Annotation.IsNullEmptyOrWhiteSpace())
                {
                    //Используем аннотацию конечного тега
                    var annotationString = errTag.Annotation;

                    if (!annotationString.IsNullEmpty() &&
                        GetNeedDisplayState(errorTag.IsRequired, errorType))
                    {
                        // The original error is cloned, not changed, so the caller's error object
                        // is left as it was.
                        var translatedError = error.Clone();
                        var translatedSchemaError = translatedError as IXsdTalmetraError;

                        //Если нашли описание, выводим
                        translatedSchemaError.SetTranslatedText(GetStandartTranslationString(annotationString, errorType));

                        talmetraErrors.Add(translatedError);
                    }
                }
            }

            return talmetraErrors;
        }

        /// <summary>
        /// Загружает типы из нескольких схем XSD
        /// </summary>
        /// <param name="shemasContent">Потоки со схемами XSD</param>
        private void ConfigurateTranslator(IEnumerable<Stream> shemasContent)
        {
            // Each schema replaces _schemaContent, but its types are appended to _typesInSchema,
            // so types from all schemas build up while the document field keeps only the last one.
            foreach (Stream shemaContent in shemasContent)
            {
                using (var rdr = XmlReader.Create(shemaContent))
                {
                    _schemaContent = XDocument.Load(rdr);
                }

                // Only top-level simpleType and complexType children are collected; nested types
                // are not included. Matching is by local name, so any namespace prefix is
                // accepted.
                _typesInSchema.AddRange(_schemaContent.Root
                                            .Elements()
                                            .Where(e => e.Name.LocalName == simpleTypeTag ||
                                                e.Name.LocalName == complexTypeTag));
            }
        }

        /// <summary>
        /// Загружает типы из схемы XSD
        /// </summary>
        /// <param name="shemaContent">Поток со схемой XSD</param>
        private void ConfigurateTranslator(Stream shemaContent)
        {
            using (var rdr = XmlReader.Create(shemaContent))
            {
                _schemaContent = XDocument.Load(rdr);
            }

            // Unlike the multi-schema overload, this assigns a new list, dropping whatever types
            // were collected before.
            _typesInSchema = _schemaContent.Root
                                            .Elements()
                                            .Where(e => e.Name.LocalName == simpleTypeTag ||
                                                e.Name.LocalName == complexTypeTag)
                                            .ToList();
        }

        /// <summary>
        /// Вычисляет, стоит ли отображать обработанную ошибку 
        /// пользователю
        /// </summary>
        /// <param name="isRequired">Признак является ли тег обязательным или нет</param>
        /// <param name="errorType">Тип ошибки</param>
        /// <returns>Признак отображения ошибки</returns>
        private bool GetNeedDisplayState(bool? isRequired, ValidationErrorType errorType)
        {
            //Если описание упало на обязательное поле
            if ((!isRequired.HasValue) || isRequired.Value)
            {
                // An unknown requirement (null) counts as required here, so the error is shown.
                // The description-file translator treats null as optional instead.
                return true;
            }

            //Если описание упало на необязательную сущность - проверяем тип ошибки
            switch (errorType)
            {
                // For an optional item, "not allowed" and "unexpected value" errors are hidden;
                // every other error type is still shown.
                case ValidationErrorType.ElementNotAllowed:
                case ValidationErrorType.AttributeNotAllowed:
                case ValidationErrorType.UnexpectedValueFound:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Возвращает аннотацию для элемента схемы
        /// </summary>
        /// <param name="tag">Элемент</param>
        /// <returns>Строковое представление аннотации</returns>
        private string GetAnnatationString(XElement tag)
        {
            //Получаем аннатацию
            return tag.Elements().SingleOrDefault(e => e.Name.LocalName == annotation)
                .With(a => a.Elements().FirstOrDefault(ae => ae.Name.LocalName == documentation)
                    .With(finded => finded.Value));
        }

        #endregion Methods
    }
}
