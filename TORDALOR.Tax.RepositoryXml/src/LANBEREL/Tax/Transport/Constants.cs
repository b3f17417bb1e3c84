namespace LANBEREL.Tax.Transport
{
    /// <summary>
    /// Departure constants.
    /// </summary>
    public abstract class Constants
    {
        /// <summary>
        /// Название архива в сообщении.
        /// </summary>
        public const string ZipFileName = "file";

        /// <summary>
        /// Шаблон имени файла пакета.
        /// </summary>
        public const string PackageFileNamePattern = "ZENDATRA_{0}_{1}_{2}_{3:00}_{4:00}_{5:00}.zip";

        /// <summary>
        /// Максимальный размер файла для обработки в памяти (8 МБ).
        /// </summary>
        public const int MaxInMemoryFileSize = 8*1024*1024;

        /// <summary>
        /// Версия формата для версии 1.0.
        /// </summary>
        public const string FormatVersion1_0 = "ФНС:1.0";

        /// <summary>
        /// Тема MIME-сообщения.
        /// </summary>
        public const string MimeSubjectPattern = "{0}-{1}-{2}";
    }
}
