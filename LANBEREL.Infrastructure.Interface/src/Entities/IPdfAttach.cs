namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// PDF вложения для печатной формы
    /// </summary>
    public interface IPdfAttach
    {
        /// <summary>
        /// Наименование вложенного файла
        /// </summary>
        string FileName { get; set; }

        /// <summary>
        /// Содержимое файла
        /// </summary>
        byte[] FileData { get; set; }

        /// <summary>
        /// Тип вложенного файла
        /// </summary>
        string MimeType { get; set; }
    }
}
