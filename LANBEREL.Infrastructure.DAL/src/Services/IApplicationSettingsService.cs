namespace LANBEREL.Infrastructure.DAL.Services
{
    /// <summary>
    /// Интерфейс сервиса настроек приложения.
    /// </summary>
    public interface IApplicationSettingsService
    {
        /// <summary>
        /// Получает параметр типа <typeparamref name="T"/> по его имени.
        /// </summary>
        /// <typeparam name="T">Тип параметра настройки</typeparam>
        /// <param name="settingName">Имя параметра</param>
        /// <returns>Параметр настройки типа <typeparamref name="T"/>.
        /// Если сохранённое значение не явлется экземпляров типа <typeparamref name="T"/>,
        /// возвращается default(<typeparamref name="T"/>)</returns>
        T GetSetting<T>(string settingName);

        /// <summary>
        /// Получает параметр типа <typeparamref name="T"/> по его имени.
        /// </summary>
        /// <typeparam name="T">Тип параметра настройки</typeparam>
        /// <param name="settingName">Имя параметра</param>
        /// <param name="defaultValue">Значение по умолчанию</param>
        /// <returns>Параметр настройки типа <typeparamref name="T"/>.
        /// Если сохранённое значение не явлется экземпляров типа <typeparamref name="T"/>,
        /// возвращается значение <paramref name="defaultValue"/></returns>
        T GetSetting<T>(string settingName, T defaultValue);

        /// <summary>
        /// Сохраняет параметр настройки.
        /// </summary>
        /// <typeparam name="T">Тип параметра настройки</typeparam>
        /// <param name="name">Имя параметра</param>
        /// <param name="value">Значение параметра</param>
        void SaveSetting<T>(string name, T value);
    }
}
