namespace LANBEREL.WpfFormEngine.FormBuild
{
    /// <summary>
    /// Интерфейс используемый для создания билдера формы построителя формы.
    /// </summary>
    public interface IElementBuilder<T>
    {
        /// <summary>
        /// Переименовывает текущее поле.
        /// </summary>
        IElementBuilder<T> Rename(string parentName, string position);
        /// <summary>
        /// Заполняет информации о секции.
        /// </summary>
        IElementBuilder<T> FillSectionInfo(int? position);
        /// <summary>
        /// Определяет, не учитывать ли ключ секии XSD при рендеринге.
        /// </summary>
        IElementBuilder<T> DropSelection();
        /// <summary>
        /// Метод собирающий контролл.
        /// </summary>
        T GetResult();
    }
}
