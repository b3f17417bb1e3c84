namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    /// <summary>
    /// Верхушка списка данных для отображения справочника ФНС
    /// </summary>
    public class DictionaryData
    {
        /// <summary>
        /// Название справочника ФНС
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Элементы списка
        /// </summary>
        public DictionaryElement[] Elements { get; set; }
    }
}
