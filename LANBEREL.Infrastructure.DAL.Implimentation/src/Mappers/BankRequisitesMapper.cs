using System;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Mappers
{
    /// <summary>
    /// Класс, предоставляющий возможность преобразования экземпляра класса 
    /// "сущности данных" бизнес-слоя в экземпляр "сущности данных" хранилища, и наоборот.
    /// </summary>
    internal class BankRequisitesMapper : LinqToSqlMapper<IBankRequisites, BankRequisite, InfrastructureDataContext>
    {
        #region Конструкторы
        public BankRequisitesMapper(Func<InfrastructureDataContext> context)
            : base(context)
        {
        }
        #endregion

        #region ISqlStorageMapper Members

        /// <summary>
        /// Преобразовать объект, хранящийся на бизнес слое, в объект промежуточного слоя.
        /// </summary>
        public override void MapBusinesToStorage(IBankRequisites bEntity, BankRequisite sEntity)
        {
            // The identifier is stored as text; reading it back needs a string that Guid can
            // parse.
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.BIK = bEntity.BIK;
            sEntity.BankName = bEntity.BankName;
            sEntity.Account = bEntity.Account;
            sEntity.IsMain = bEntity.IsMain;
            sEntity.KorrAccount = bEntity.KorrAccount;
        }

        /// <summary>
        /// Преобразовать объект, хранящийся на промежуточного слое, в объект бизнес-слоя
        /// </summary>
        public override void MapStorageToBusines(BankRequisite sEntity, IBankRequisites bEntity)
        {
            // The stored identifier is turned back into text and parsed, so a value that is not in
            // Guid format throws here.
            bEntity.Identifier = new Guid(sEntity.Identifier.ToString());
            bEntity.BIK = sEntity.BIK;
            bEntity.BankName = sEntity.BankName;
            bEntity.Account = sEntity.Account;
            bEntity.IsMain = sEntity.IsMain;
            bEntity.KorrAccount = sEntity.KorrAccount;
        }
        #endregion

        /// <summary>
        /// Builds a new business entity and fills it through the overload above, so both read paths
        /// map the same fields.
        /// </summary>
        public override IBankRequisites MapStorageToBusines(BankRequisite sEntity)
        {
            var result = new BankRequisitesEntity();
            MapStorageToBusines(sEntity, result);
            return result;
        }
    }
}
