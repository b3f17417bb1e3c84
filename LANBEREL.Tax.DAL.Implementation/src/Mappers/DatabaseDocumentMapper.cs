/*
 * Supplies the Linq2Sql-specific content hooks of the document mapper. Main document content lives
 * in Store rows that are written in 1 MiB portions through the Tax_Store_Create and
 * Tax_Store_Write stored procedures. It is read back whole, either into the entity's stream or as
 * a new stream. The procuration lives in a separate Store reached through the ProcurationStore
 * association and is assigned as one binary value.
 */
using System;
using System.Linq;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.Repository;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Streams;
using LANBEREL.UnitOfWork.Linq2Sql;
using Microsoft.Practices.Prism.Logging;
using System.Data.Linq;
using LANBEREL.Utility.Extensions;
using System.IO;
using LANBEREL.Utility;

namespace LANBEREL.Tax.DAL.Implementation.Mappers
{
  /// <summary>
  /// Маппер между хранилищем Linq2Sql и бизнес-сущностью документа
  /// </summary>
  internal class DatabaseDocumentMapper : AbstractDocumentMapper
  {
    #region ctor

    /// <summary>
    /// Конструктор по умолчанию
    /// </summary>
    /// <param name="messageMapper">Маппер сообщений</param>
    /// <param name="attachMapper">Маппер вложений</param>
    /// <param name="routeMapper">Маппер маршрута</param>
    /// <param name="signatureMapper">Маппер для подписей</param>
    /// <param name="context">Контекст данных</param>
    public DatabaseDocumentMapper(IRepositoryMapper<IMessage, Message> messageMapper,
                           IRepositoryMapper<IAttachment, Document> attachMapper,
                           IRepositoryMapper<ITaxRoute, TaxRoute> routeMapper,
                           IRepositoryMapper<ISignature, Signature> signatureMapper,
                           IRepositoryMapper<ITax, Content.DataContext.Tax> taxMapper,
                           Func<TaxDataContext> context,
                           ILoggerFacade logger)
      : base(messageMapper, attachMapper, routeMapper, signatureMapper, taxMapper, context, logger)
    {
    }

    #endregion ctor

    #region MapContentToStorage

    /// <summary>
    /// Загружает контент из бизнес сущности
    /// в хранилище
    /// </summary>
    /// <param name="bEntity">Бизнес сущность</param>
    /// <param name="sEntity">Хранилище</param>
    protected override void MapDocumentContentToStorage(IDocument bEntity, Document sEntity)
    {
      // Unchanged content leaves the existing Store row and StoreID untouched.
      if (bEntity.IsContentChanged)
      {

        // A StoreID of 0 is treated like null. An existing row is queued for deletion on
        // SubmitChanges, and First throws if StoreID points to a missing row.
        if (sEntity.StoreID.HasValue && (sEntity.StoreID != 0))
        {
          this.DataContext.Stores.DeleteOnSubmit(this.DataContext.Stores.First(s => s.ID == sEntity.StoreID.Value));
        }
        // Stored procedure calls on a Linq2Sql DataContext run immediately. The new store is
        // therefore created and filled before SubmitChanges, while the old row's deletion waits
        // for it.
        sEntity.StoreID = this.DataContext.Tax_Store_Create();

        bEntity.Content.Position = 0;
        // Each portion is passed to Tax_Store_Write along with the position and byte count the
        // helper reports. The portion size is 1048576 bytes (1 MiB).
        StreamHelper.ReadToAction(bEntity.Content, (currentPosition, readedBytesCount, portion) =>
          {
            this.DataContext.Tax_Store_Write(sEntity.StoreID.Value, currentPosition, readedBytesCount, new Binary(portion));
          }, 1048576);
      }
    }

    #endregion MapContentToStorage

    #region Map Store to Content

    /// <summary>
    /// Загружает значение контента из хранилища.
    /// Т.к. может возникнуть необходимости отложенной загрузки,
    /// делаем через абстрактный метод
    /// </summary>
    /// <param name="sEntity">Хранилище</param>
    /// <param name="bEntity">Бизнес сущность</param>
    protected override void MapDocContentFromStore(Document sEntity, IDocument bEntity)
    {
      // A null Store or null data gives empty content. The stream is truncated before writing, so
      // shorter stored content leaves no leftover bytes, and it is then rewound for readers.
      var array = (sEntity.Store == null ? null : sEntity.Store.BinaryData) == null ? new byte[] { } : sEntity.Store.BinaryData.ToArray();
      bEntity.Content.SetLength(0);
      bEntity.Content.Write(array, 0, array.Length);
      bEntity.Content.Position = 0;
    }

    /// <summary>
    /// Looks up the store by StoreID with a query instead of the association. It returns an empty
    /// MemoryStream when there is no ID, no matching row or no data. Otherwise the whole content is
    /// loaded into memory.
    /// </summary>
    protected override Stream GetDocContentFromStore(Document sEntity)
    {
      if(!sEntity.StoreID.HasValue)
      {
        return new MemoryStream();
      }
      var store = this.DataContext.Stores.FirstOrDefault(s => s.ID == sEntity.StoreID.Value);
      if(store.IsNull() || store.BinaryData.IsNull())
      {
        return new MemoryStream();
      }
      return store.BinaryData.ToArray().AsStream();
    }

    #endregion Map Store to Content

    #region Map procuration

    /// <summary>
    /// Маппинг доверенности из бизнесовой сущности в хранилище
    /// </summary>
    /// <param name="bEntity">Бизнесовая сущность</param>
    /// <param name="sEntity">Хранилище</param>
    protected override void MapProcurationContentToStorage(IDocument bEntity, Document sEntity)
    {
      // Every mapped document gets a ProcurationStore row, even when the procuration is unchanged,
      // with empty bytes by default.
      if (sEntity.ProcurationStore.IsNull())
      {
        sEntity.ProcurationStore = new Store { BinaryData = new Binary(new byte[0]) };
      }
      if (bEntity.IsProcurationChanged)
      {
        if (bEntity.HasProcuration)
        {
          bEntity.ProcurationContent.Position = 0;
          sEntity.ProcurationStore.BinaryData = new Binary(bEntity.ProcurationContent.ReadAllBytes());
        }
        else
        {
          // Without a procuration, a new empty Store is assigned in place of the current one
          // instead of its data being cleared.
          sEntity.ProcurationStore = new Store { BinaryData = new Binary(new byte[0]) };
        }
      }
    }

    /// <summary>
    /// Маппинг доверенности из хранилища в бизнесовую сущность
    /// </summary>
    /// <param name="sEntity">Хранилище</param>
    /// <param name="bEntity">Бизнесовая сущность</param>
    protected override void MapProcurationContentFromStore(Document sEntity, IDocument bEntity)
    {
      // When there is no stored procuration, the entity's ProcurationContent is left untouched.
      if ((sEntity.ProcurationStore == null ? null : sEntity.ProcurationStore.BinaryData) != null)
      {
        var array = sEntity.ProcurationStore.BinaryData.ToArray();
        bEntity.ProcurationContent.SetLength(0);
        bEntity.ProcurationContent.Write(array, 0, array.Length);
        bEntity.ProcurationContent.Position = 0;
      }
    }

    /// <summary>
    /// Returns an empty array, not null, when the store or its data is missing.
    /// </summary>
    protected override byte[] GetProcurationContentFromStore(Document sEntity)
    {
      if(sEntity.ProcurationStore.IsNull() || sEntity.ProcurationStore.BinaryData.IsNull())
      {
        return new byte[0];
      }
      return sEntity.ProcurationStore.BinaryData.ToArray();
    }

    #endregion Map procuration
  }
}
