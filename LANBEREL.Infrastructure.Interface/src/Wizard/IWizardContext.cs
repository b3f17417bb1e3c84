namespace LANBEREL.Infrastructure.Interface.Wizard
{
    /// <summary>
    /// Контестк для мастера
    /// </summary>
    public interface IWizardContext
    {
        /// <summary>
        /// Создание копии контекста
        /// </summary>
        /// <returns></returns>
        IWizardContext Clone();

        /// <summary>
        /// Добавление переменной
        /// </summary>
        /// <param name="itemName">имя переменной</param>
        /// <param name="item">экззепляр переменной</param>
        void AddItem<TItem>(string itemName, TItem item);

        /// <summary>
        /// Получение переменной
        /// </summary>
        /// <typeparam name="TItem"></typeparam>
        /// <param name="itemName"></param>
        /// <returns></returns>
        TItem GetItem<TItem>(string itemName);

        /// <summary>
        /// Добавление сервиса
        /// </summary>
        /// <param name="serviceInstance">экземпляр сервиса</param>
        void AddService<TService>(TService serviceInstance) where TService : class;

        /// <summary>
        /// Получение сервиса
        /// </summary>
        /// <typeparam name="TService"></typeparam>
        /// <returns></returns>
        TService GetService<TService>() where TService : class; 
    }
}
