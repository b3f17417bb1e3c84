namespace LANBEREL.Pfr.LogicLayer.Services
{
    /// <summary>
    /// Сервис взаимодействия с файлами
    /// </summary>
    public interface IFileService<T> where T:class 
    {
        /// <summary>
        /// Создать временный файл. Возвращает полный путь к файлу
        /// </summary>
        /// <returns></returns>
        string SaveToTempFile(T entity);

        /// <summary>
        /// Сохранить файл в каталоге. Создает каталог, если его нет. Возвращает полный путь
        /// </summary>
        /// <returns></returns>
        string SaveToFile(T entity, string directory, string fileName);
    }
}
