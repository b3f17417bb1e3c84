namespace TORDALOR.FSGS.DAL.Enums
{
    /// <summary>
    /// Представляет тип значения атрибута документа.
    /// </summary>
    public enum AttributeType
    {
        /// <summary>
        /// Содержимое атрибута - категория письма.
        /// </summary>
        LetterCategory,

        /// <summary>
        /// Содержимое атрибута - текст ответного письма.
        /// </summary>
        LetterResponseTo,

        /// <summary>
        /// Содержимое атрибута - текст темы письма.
        /// </summary>
        LetterSubject,

        /// <summary>
        /// Содержимое атрибута - имя файла, из которого прочитана информация об исполнителях документа.
        /// </summary>
        AccountantReport
    }
}
