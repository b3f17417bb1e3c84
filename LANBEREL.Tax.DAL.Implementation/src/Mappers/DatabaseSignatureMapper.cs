using System.Linq;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.Utility.Extensions;
using System.Data.Linq;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Tax.DAL.Implementation.Mappers
{
  /// <summary>
  /// Маппер между хранилищем Linq2Sql и бизнес-сущностью подписи
  /// </summary>
  internal class DatabaseSignatureMapper : AbstractSignatureMapper
  {
    #region ctors
    /// <summary>
    /// Конструктор по умолчанию
    /// </summary>
    /// <param name="context">Контекст данных</param>
    public DatabaseSignatureMapper(TaxDataContext context) : base(context)
    { }
    #endregion ctors

    #region MapContentToStorage

    /// <summary>
    /// Загружает контент из бизнес сущности
    /// в хранилище
    /// </summary>
    /// <param name="bEntity">Бизнес сущность</param>
    /// <param name="sEntity">Хранилище</param>
    protected override void MapSignContentToStorage(ISignature bEntity, Signature sEntity)
    {
      // The store always exists after this call, even when the content is unchanged.
      if (sEntity.Store.IsNull())
      {
        sEntity.Store = new Store();
      }
      // All signature content is held in one Binary, not written in chunks.
      if (bEntity.IsContentChanged)
      {
        bEntity.Content.Position = 0;
        sEntity.Store.BinaryData = new System.Data.Linq.Binary(bEntity.Content.ReadAllBytes());
      }
    }

    #endregion MapContentToStorage


    #region Map content From Store

    /// <summary>
    /// Масппинг бинарных данных из хранилища
    /// </summary>
    /// <param name="sEntity">Хранилище</param>
    /// <param name="bEntity">Бизнес-сущность</param>
    protected override void MapSignContentFromStore(Signature sEntity, ISignature bEntity)
    {
      // Null store or data gives empty content; the stream is truncated first, so a shorter stored
      // signature leaves no stale tail.
      var array = (sEntity.Store == null ? null : sEntity.Store.BinaryData) == null ? new byte[] { } : sEntity.Store.BinaryData.ToArray();
      bEntity.Content.SetLength(0);
      bEntity.Content.Write(array, 0, array.Length);
      bEntity.Content.Position = 0;
    }

    protected override byte[] GetSignContentFromStore(Signature sEntity)
    {
      if (sEntity.Store.IsNull())
      {
        return new byte[0];
      }
      // Returns an empty array, never null, when no data is stored.
      return sEntity.Store.BinaryData == null ? new byte[0] : sEntity.Store.BinaryData.ToArray();
    }
    #endregion Map content From Store
  }
}
