using System;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Implementation.Content.DataContext;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.DAL.Implementation.Mappers
{
    /// <summary>
    /// Маппер для преобразования объектов подписей между бизнес слоем и слоем предоставления данных.(Linq2Sql)
    /// </summary>
    internal abstract class AbstractSignatureMapper : LinqToSqlMapper<ISignature, Signature, PribevioDataContext>
    {
        public AbstractSignatureMapper(PribevioDataContext context) : base(context) { }



        #region Overrides of RepositoryMapperBase<ISignature, Signature>

        /// <summary>
        /// Отображает объект слоя бизнес логики в объект слоя предоставления данных.
        /// </summary>
        /// <param name="bEntity">Объект бизнес слоя.</param>
        /// <param name="sEntity">Объект слоя предоставления данных.</param>
        public override void MapBusinesToStorage(ISignature bEntity, Signature sEntity)
        {
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.CertThumbprint = bEntity.CertThumbprint;
            sEntity.Verified = bEntity.Verified;
            sEntity.Note = bEntity.Note;
            sEntity.CertificateNote = bEntity.CertificateNote;

            // A signature's Store always takes the document's connection, so the signature file
            // can be placed under the same company folder.
            if (sEntity.Store.IsNull())
            {
                sEntity.Store = new Store
                                    {
                                        Connection = GetRelatedConnection(sEntity)
                                    };
            }

            // The content is mapped after the Store exists, because the content path depends on
            // its connection.
            MapSignContentToStorage(bEntity, sEntity);
        }

        /// <summary>
        /// Отображает объект слоя предоставления данных в объект слоя бизнес логики.
        /// </summary>
        /// <param name="sEntity">Объект слоя предоставления данных.</param>
        /// <param name="bEntity">Объект бизнес слоя.</param>
        public override void MapStorageToBusines(Signature sEntity, ISignature bEntity)
        {
            bEntity.Identifier = new Guid(sEntity.Identifier);

            bEntity.CertThumbprint = sEntity.CertThumbprint;
            bEntity.CertificateNote = sEntity.CertificateNote;
            bEntity.Note = sEntity.Note;
            bEntity.Verified = sEntity.Verified;

            MapSignContentFromStore(sEntity, bEntity);
        }

        /// <summary>
        /// Отображает объект слоя предоставления данных в объект слоя бизнес логики.
        /// </summary>
        /// <param name="sEntity">Объект слоя предоставления данных.</param>
        public override ISignature MapStorageToBusines(Signature sEntity)
        {
            var bEntity = new SignatureEntity();
            MapStorageToBusines(sEntity, bEntity);
            return bEntity;
        }
        #endregion

        #region Implementation

        protected abstract void MapSignContentToStorage(ISignature bEntity, Signature sEntity);
        protected abstract void MapSignContentFromStore(Signature sEntity, ISignature bEntity);

        /// <summary>
        /// Получение связного объекта нужного для формирования корректного пути к файлу на сервере
        /// </summary>
        private Connection GetRelatedConnection(Signature sign)
        {
            if (sign.Document.Store.IsNotNull())
            {
                return sign.Document.Store.Connection;
            }
            else if (sign.Document.Transaction.IsNotNull())
            {
                return sign.Document.Transaction.DocumentExchange.Connection;
            }
            else
            {
                return null;
            }
        }

        #endregion
    }
}
