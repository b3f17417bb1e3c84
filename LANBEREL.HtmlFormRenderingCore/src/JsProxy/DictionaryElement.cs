namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    /// <summary>
    /// Элемент справочника ФНС для отображения в форме
    /// </summary>
    public class DictionaryElement
    {
        /// <summary>
        /// Уникальное значение элемента справочника
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// Представление элемента справочника
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// Указывает на наличие вложенных элементов для выбранного элемента
        /// </summary>
        public bool HasChilds { get; set; }
        /// <summary>
        /// Ссылка на поле в форме, в которое будем записывать выбранное значение из справочника
        /// </summary>
        public string PathToElement { get; set; }
        /// <summary>
        /// Аббревиатура корпуса здания
        /// </summary>
        public string Abbreviation { get; set; }
    }
}
