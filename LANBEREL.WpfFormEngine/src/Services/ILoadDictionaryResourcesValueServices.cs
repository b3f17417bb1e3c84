namespace LANBEREL.WpfFormEngine.Services
{
    /// <summary>
    /// Интерфейс с одним методом GetValue, который возвращает
    /// указанное значение из словаря ресурсов
    /// </summary>
    public interface ILoadDictionaryResourcesValueServices
    {
        /// <summary>
        /// Возвращает значение соответствующие ключу key
        /// из ресурсного словаря
        /// </summary>
        /// <param name="key">Ключ для которого необходимо 
        /// получить значение</param>
        T GetResourceByKey<T>(string key);
    }
}
