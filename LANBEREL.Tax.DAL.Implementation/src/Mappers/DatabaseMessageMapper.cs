/*
 * Handles the Linq2Sql storage of a message's two blobs: the content in Store and the archived
 * content in ZipStore. Changed blobs are written to newly created Store rows in 1 MiB portions
 * through stored procedures. Reading can use the associations and copy each blob whole into the
 * entity's streams. It can also copy one blob by store ID in 61440-byte pages into a caller's
 * stream.
 */
using System.Linq;
using LANBEREL.UnitOfWork;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.Utility.Extensions;
using System.Data.Linq;
using System.IO;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Streams;
using LANBEREL.Utility;

namespace LANBEREL.Tax.DAL.Implementation.Mappers
{
  /// <summary>
  /// Маппер между хранилищем Linq2Sql и бизнес-сущностью сообщения
  /// </summary>
  internal class DatabaseMessageMapper : AbstractMessageMapper
  {
    #region ctors
    /// <summary>
    /// Конструктор по умолчанию
    /// </summary>
    /// <param name="connectionMapper">Маппер подключения</param>
    /// <param name="context">Контекст данных</param>
    public DatabaseMessageMapper(IRepositoryMapper<IConnection, Connection> connectionMapper,
                         TaxDataContext context)
      : base(connectionMapper, context)
    {
    }
    #endregion ctors

    #region MapContentToStorge

    /// <summary>
    /// Маппинг контента из бизнесовой сущности в
    /// хранилище
    /// </summary>
    /// <param name="bEntity">Бизнесовая сущность</param>
    /// <param name="sEntity">Хранилище</param>
    protected override void MapMessageContentToStorage(IMessage bEntity, Message sEntity)
    {
      // The content and archive blocks are independent, so a change to one never replaces the
      // other's store. Each block deletes its old row on SubmitChanges and creates and fills the
      // new one immediately.
      if (bEntity.IsContentChanged)
      {
        if (sEntity.StoreID.HasValue && (sEntity.StoreID != 0))
        {
          this.DataContext.Stores.DeleteOnSubmit(this.DataContext.Stores.First(s => s.ID == sEntity.StoreID.Value));
        }
        sEntity.StoreID = this.DataContext.Tax_Store_Create();

        bEntity.Content.Position = 0;
        StreamHelper.ReadToAction(bEntity.Content, (currentPosition, readedBytesCount, portion) =>
        {
          this.DataContext.Tax_Store_Write(sEntity.StoreID.Value, currentPosition, readedBytesCount, new Binary(portion));
        }, 1048576);

      }
      if (bEntity.IsArchiveContentChanged)
      {
        // A ZipStoreID of 0 counts as no archive row, as with StoreID.
        if (sEntity.ZipStoreID.HasValue  && (sEntity.ZipStoreID != 0))
        {
          this.DataContext.Stores.DeleteOnSubmit(this.DataContext.Stores.First(s => s.ID == sEntity.ZipStoreID.Value));
        }
        sEntity.ZipStoreID = this.DataContext.Tax_Store_Create();

        bEntity.ArchivedContent.Position = 0;
        StreamHelper.ReadToAction(bEntity.ArchivedContent, (currentPosition, readedBytesCount, portion) =>
        {
          this.DataContext.Tax_Store_Write(sEntity.ZipStoreID.Value, currentPosition, readedBytesCount, new Binary(portion));
        }, 1048576);
      }
    }
    #endregion MapContentToStorge

    #region MapContentFromStore
    /// <summary>
    /// Маппинг контента из хранилища
    /// в бизнесовую сущность
    /// </summary>
    /// <param name="sEntity">Хранилище</param>
    /// <param name="bEntity">Бизнесовая сущность</param>
    protected override void MapMessageContentFromStore(Message sEntity, IMessage bEntity)
    {
      // Missing stores give empty arrays. Bytes are written at each stream's current position
      // without truncating it, and each stream is then rewound.
      var archivedBytes = (sEntity.ZipStore == null ? null : sEntity.ZipStore.BinaryData) == null ? new byte[] { } : sEntity.ZipStore.BinaryData.ToArray();
      bEntity.ArchivedContent.Write(archivedBytes, 0, archivedBytes.Length);
      bEntity.ArchivedContent.Position = 0;
      var contentBytes = (sEntity.Store == null ? null : sEntity.Store.BinaryData) == null ? new byte[] { } : sEntity.Store.BinaryData.ToArray();
      bEntity.Content.Write(contentBytes, 0, contentBytes.Length);
      bEntity.Content.Position = 0;
      return;
    }
    #endregion MapContetFromStore

    #region Get Store From
    /// <summary>
    /// When the Store association is null, the method returns before the target is truncated, so
    /// the target keeps its previous contents.
    /// </summary>
    protected override void GetMessageMimeFromStore(Message sEntity, Stream targetStream)
    {
      if(sEntity.Store.IsNull())
      {
        return;
      }

      this.CopyMessageContentToStream(sEntity.StoreID, targetStream);
    }

    protected override void GetMessageZipFromStore(Message sEntity, Stream targetStream)
    {
      if (sEntity.ZipStore.IsNull())
      {
        return;
      }

      this.CopyMessageContentToStream(sEntity.ZipStoreID, targetStream);
    }

    /// <summary>
    /// The value passed in is the StoreID or ZipStoreID of the message, not a message key.
    /// </summary>
    private void CopyMessageContentToStream(long? messageId, Stream targetStream)
    {
      // The target is emptied first, so the result holds only this store's bytes.
      targetStream.SetLength(0);
      long? len = default(long?);
      // The length comes back through a ref parameter. A null or zero length leaves the target
      // empty.
      this.DataContext.Tax_Store_GetLength(messageId, ref len);
      if ((len.HasValue) && (len.Value > 0))
      {
        // Reads proceed in 61440-byte pages. For a 150000-byte store where each read returns a
        // full page, reads start at offsets 0, 61440 and 122880, and the last one returns 27120
        // bytes.
        int pageSize = 61440;
        for (long offset = 0; offset < len; )
        {
          Binary bin = new Binary(new byte[] { });
          this.DataContext.Tax_Store_Read(messageId, offset, pageSize, ref bin);
          var buffer = bin.ToArray();
          targetStream.Write(buffer, 0, buffer.Length);
          // Offset advances by the number of bytes actually returned, so the loop ends once the
          // offset reaches the reported length.
          offset += bin.Length;
        }
      }
    }
    #endregion Get Store From
  }
}
