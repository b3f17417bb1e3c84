using LANBEREL.TalmetraCore.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    /// <summary>
    /// Класс, который отдается в скрипт для получения ошибок фнс от выгрузки документа
    /// </summary>
    public class TALMETRAResultDto
    {
        /// <summary>
        /// В документе есть ошибки фнс
        /// </summary>
        public bool HasError
        {
            // Computed from Errors. The empty setter lets deserialization assign the property
            // without changing the value. It is false when Errors is null and true only when there
            // is at least one error. A null error array inside Errors is false as well.
            get { return Errors.IsNotNull() && Errors.TALMETRAErrorDto.IsNotNull() && Errors.TALMETRAErrorDto.Length != 0; }
            set { }
        }

        /// <summary>
        /// Ошибки фнс в документе
        /// </summary>
        public ArrayOfTALMETRAErrorDto Errors { get; set; }
    }

    /// <summary>
    /// Класс, который отдается в скрипт для получения ошибок фнс от выгрузки документа
    /// </summary>
    public class ArrayOfTALMETRAErrorDto
    {
        /// <summary>
        /// Ошибка фнс в документе
        /// </summary>
        public TALMETRAErrorDto[] TALMETRAErrorDto { get; set; }
    }

    /// <summary>
    /// Класс, который отдается в скрипт для получения ошибок фнс от выгрузки документа
    /// </summary>
    public class TALMETRAErrorDto
    {
        /// <summary>
        /// Тип ошибки
        /// </summary>
        public TalmetraErrorSource TalmetraErrorSource { get; set; }

        /// <summary>
        /// Описание ошибки
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Требует перевода в human readable
        /// </summary>
        public bool Translated { get; set; }

        /// <summary>
        /// Номер строки
        /// </summary>
        public int LineNumber { get; set; }

        /// <summary>
        /// Список ссылок на тэги
        /// </summary>
        public ArrayOfTagPathDto TagPathes { get; set; }

        /// <summary>
        /// Тип ошибки
        /// </summary>
        public ValidationErrorType ErrorType { get; set; }
    }

    /// <summary>
    /// Класс, который отдается в скрипт для получения ошибок фнс от выгрузки документа
    /// </summary>
    public class TagPathDto
    {
        /// <summary>
        /// Позиционирование в документе
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// Имя поля
        /// </summary>
        public string Annotation { get; set; }

        /// <summary>
        /// Обязательность поля
        /// </summary>
        public bool? IsRequired { get; set; }

        /// <summary>
        /// Является ли массивом
        /// </summary>
        public bool IsArrayType { get; set; }

        /// <summary>
        /// Номер тега
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// Является ли конечным тегом в дереве тегов
        /// </summary>
        public bool IsEndOfPath { get; set; }

        /// <summary>
        /// Следующий тег в дереве
        /// </summary>
        public TagPathDto NextTag { get; set; }

        /// <summary>
        /// Уровень тега в дереве
        /// </summary>
        public int Depth { get; set; }

        /// <summary>
        /// Относится ли тег к атрибутам
        /// </summary>
        public bool IsAttribute { get; set; }
    }

    /// <summary>
    /// Класс, который отдается в скрипт для получения ошибок фнс от выгрузки документа
    /// </summary>
    public class ArrayOfTagPathDto
    {
        /// <summary>
        /// Колекция путей до некоторого поля в xml равного tagPath.Tag
        /// </summary>
        public TagPathDto[] TagPathDto { get; set; }
    }
}
