namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Интерфейс для создания функции Init в областях 
    /// </summary>
    public interface IInitElementеForm : IFormViewMode
    {
        /// <summary>
        /// Функция инициализации
        /// </summary>
        void Init();
    }
}
