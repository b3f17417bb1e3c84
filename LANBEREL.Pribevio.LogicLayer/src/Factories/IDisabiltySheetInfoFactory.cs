namespace LANBEREL.Pribevio.LogicLayer.Factories
{
    using LANBEREL.Pribevio.DAL.Entities;

    /// <summary>
    /// Фабрика получения адаптера
    /// </summary>
    public interface IDisabiltySheetInfoFactory
    {
        /// <summary>
        /// Создания адаптера для корректной работы независимо от версии
        /// </summary>
        /// <param name="disabiltySheet">листок нетрудоспособности</param>
        IDisabiltySheetInfoAdapter Create(IDisabiltySheet disabiltySheet);
    }
}
