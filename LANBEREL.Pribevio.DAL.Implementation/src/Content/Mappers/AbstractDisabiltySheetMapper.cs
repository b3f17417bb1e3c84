/*
 * Converts disability-sheet records between the business interface and the LINQ to SQL storage
 * row, in both directions. Writing copies the scalar fields and attaches a new Store bound to the
 * sheet's connection, but only when the content changed and no store exists yet. It then hands the
 * document body to a subclass. Reading copies the fields back and builds the connection through
 * the injected connection mapper. The one-argument overload returns a proxy that is given a
 * callback filling a stream from the subclass's GetDocContentFromStore.
 */
namespace LANBEREL.Pribevio.DAL.Implementation.Content.Mappers
{
    using System.IO;

    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Pribevio.DAL.Entities.DisabiltySheet;
    using LANBEREL.Pribevio.DAL.Implementation.Content.DataContext;
    using LANBEREL.Repository;
    using LANBEREL.UnitOfWork;
    using LANBEREL.UnitOfWork.Linq2Sql;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Extensions.ObjectExtensions;
    using LANBEREL.Utility.Extensions.StreamExtensions;

    using Store = LANBEREL.Pribevio.DAL.Implementation.Content.DataContext.Store;

    /// <summary>
    /// Маппер
    /// </summary>
    internal abstract class AbstractDisabiltySheetMapper : LinqToSqlMapper<IDisabiltySheet, DataContext.DisabiltySheet, PribevioDataContext>
    {
        /// <summary>
        /// Used only when reading, to turn the store's connection row into a business connection.
        /// </summary>
        protected IRepositoryMapper<IConnection, DataContext.Connection> _connectionMapper;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="AbstractDisabiltySheetMapper"/>
        /// </summary>
        /// <param name="connectionMapper">Связанный маппер</param>
        /// <param name="context">Контекст</param>
        public AbstractDisabiltySheetMapper(IRepositoryMapper<IConnection, DataContext.Connection> connectionMapper, PribevioDataContext context)
            : base(context)
        {
            this._connectionMapper = connectionMapper;
        }

        /// <summary>
        /// Замапить бизнесс объект в сущность хранения
        /// </summary>
        public override void MapBusinesToStorage(IDisabiltySheet bEntity, DataContext.DisabiltySheet sEntity)
        {
            // The enum is kept as an int column; reading casts it back to DisabiltySheetState.
            sEntity.State = (int)bEntity.State;
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.Number = bEntity.Number;
            sEntity.SNILS = bEntity.WorkerSnils;
            sEntity.EndDate = bEntity.EndDate;
            sEntity.StartDate = bEntity.StartDate;
            sEntity.IssueDate = bEntity.IssueDate;
            sEntity.ErrorText = bEntity.ErrorText;
            sEntity.CreateDate = bEntity.CreateDate;
            sEntity.DocumentVersion = bEntity.Version;

            // The connection row is queried on every call, but the result is used only if a new
            // Store is created just below.
            var searchedConnID = bEntity.Connection.Identifier.ToString();
            var currentConnection = PribevioDataQueries.ConnectionByID(this.DataContext, searchedConnID);

            // A Store is created at most once per row. An existing store is kept even if the
            // connection differs, and unchanged content never creates one.
            if (bEntity.IsContentChanged && sEntity.Store.IsNull())
            {
                sEntity.Store = new Store(){ Connection = currentConnection };
            }

            // With a null WorkerName, all three name columns become null.
            sEntity.FirstName = bEntity.WorkerName?.Имя;
            sEntity.SecondName = bEntity.WorkerName?.Фамилия;
            sEntity.Patronymic = bEntity.WorkerName?.Отчество;

            // Runs after the Store step, so a store created there already exists when the subclass
            // writes the content.
            this.MapDocumentContentToStorage(bEntity, sEntity);
        }

        /// <summary>
        /// Замапить сущность хранения в бизнест объект
        /// </summary>
        public override void MapStorageToBusines(DataContext.DisabiltySheet sEntity, IDisabiltySheet bEntity)
        {
            // The Guid constructor throws if the stored Identifier is not a valid GUID string.
            bEntity.Identifier = new System.Guid(sEntity.Identifier);
            bEntity.WorkerSnils = sEntity.SNILS;
            bEntity.StartDate = sEntity.StartDate;
            bEntity.IssueDate = sEntity.IssueDate;
            bEntity.Number = sEntity.Number;
            bEntity.EndDate = sEntity.EndDate;
            bEntity.ErrorText = sEntity.ErrorText;
            // SecondName is passed first; on write it was filled from Фамилия.
            bEntity.WorkerName = new FioEntity(sEntity.SecondName, sEntity.FirstName, sEntity.Patronymic);
            // Needs a Store. A row saved without changed content has none, and this line then
            // throws NullReferenceException.
            bEntity.Connection = this._connectionMapper.MapStorageToBusines(sEntity.Store.Connection);
            bEntity.State = (Repository.Enums.DisabiltySheetState)sEntity.State;
            bEntity.CreateDate = sEntity.CreateDate;
            bEntity.Version = sEntity.DocumentVersion;
        }

        /// <summary>
        /// Замапить в бизнес сущность
        /// </summary>
        /// <param name="sEntity">Сущность хранения</param>
        /// <returns>Бизнес сущность</returns>
        public override IDisabiltySheet MapStorageToBusines(DataContext.DisabiltySheet sEntity)
        {
            // The callback clears the target stream, copies the stored content into it and
            // disposes the source. It then rewinds to position 0 so the next reader starts at the
            // beginning.
            var result = new ProxyDisabiltySheetEntity(stream =>
            {
                using (Stream doccontent = this.GetDocContentFromStore(sEntity))
                {
                    stream.SetLength(0);
                    stream.WriteData(doccontent);
                }

                stream.Position = 0;
            });

            // The proxy's fields are filled through the two-argument overload.
            this.MapStorageToBusines(sEntity, result);
            return result;
        }

        protected abstract void MapDocumentContentToStorage(IDisabiltySheet bEntity, DataContext.DisabiltySheet sEntity);

        protected abstract System.IO.Stream GetDocContentFromStore(DataContext.DisabiltySheet sEntity);
    }
}
