namespace LANBEREL.Pribevio.DAL.Builders
{
    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Repository.DAL.Builders;

    /// <summary>
    /// Интерфейс построителя больничных листов
    /// </summary>
    public interface IDisabiltySheetBuilder : IEntityBuilder<IDisabiltySheet>
    {
        /// <summary>
        /// Вызов построения сущности с учетом соединения, с которым связан ЭЛН
        /// </summary>
        IDisabiltySheetBuilder SetConnection(IConnection connection);
    }
}
