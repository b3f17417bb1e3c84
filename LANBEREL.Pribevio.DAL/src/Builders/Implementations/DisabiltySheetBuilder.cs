namespace LANBEREL.Pribevio.DAL.Builders.Implementations
{
    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Repository.DAL.Builders;

    /// <summary>
    /// Построитель больничного листа
    /// </summary>
    public class DisabiltySheetBuilder : BaseEntityBuilder<IDisabiltySheet>, IDisabiltySheetBuilder
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// <see cref="DisabiltySheetBuilder"/>.
        /// </summary>
        /// <param name="disabiltySheet">
        /// Больничный лист
        /// </param>
        public DisabiltySheetBuilder(IDisabiltySheet disabiltySheet)
            : base(disabiltySheet)
        {
        }

        /// <summary>
        /// Вызов построения сущности с учетом соединения, с которым связан ЭЛН
        /// </summary>
        public IDisabiltySheetBuilder SetConnection(IConnection connection)
        {
            // The connection object is stored as given, including null. Returning
            // IDisabiltySheetBuilder keeps the builder chain open.
            _entity.Connection = connection;
            return this;
        }
    }
}
