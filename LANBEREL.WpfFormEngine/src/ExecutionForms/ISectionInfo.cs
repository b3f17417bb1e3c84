using System.Windows;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Обозначает класс, который содержит xsd-
    /// информацию о секции на форме.
    /// </summary>
    public interface ISectionInfo:IEqualXSD
    {
        /// <summary>
        /// Пользовательские данные.
        /// </summary>
        object Tag { get;set; }
        /// <summary>
        /// MinOccurs максимальное кол-во повторений
        /// в тегах - content.
        /// </summary>
        int MinOccurs { get; set; }
        /// <summary>
        /// MaxOccurs максимально кол-во повторений
        /// в тегах - content.
        /// </summary>
        int MaxOccurs { get; set; }
        /// <summary>
        /// Позиция секции
        /// </summary>
        int? Position { get; set; }
        /// <summary>
        /// Показывает - загружались ли в секцию данные
        /// в процессе загрузки формы, или секция была
        /// создана вручную.
        /// </summary>
        bool IsLoadedData { get; set; }
        /// <summary>
        /// Устанавливает режим секции, обозначает -
        /// создана ли секция берется ли информация
        /// о ней из Xsd или задается пользователем
        /// вручную.
        /// </summary>
        SectionMode Mode { get; set; }

        /// <summary>
        /// Hides the section on the form.
        /// </summary>
        void Hide();

        /// <summary>
        /// Показывает, является ли указанная секция динамической, которую можно создать и удалить.
        /// </summary>
        bool IsDynamic { get;}
    }
}
