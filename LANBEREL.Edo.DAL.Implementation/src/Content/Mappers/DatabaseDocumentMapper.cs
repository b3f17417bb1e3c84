/*
 * Keeps document content as binary data in a Store row linked to the Document row, supplying the
 * content hooks of AbstractDocumentMapper. Every hook first obtains that row through
 * GetDocumentStore, which substitutes and attaches an empty Store when none is found, so reads and
 * writes both work on a document that has never stored content.
 */
using System;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using System.Data.Linq;
using System.Linq;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Edo.DAL.Implementation.Content.Mappers
{
    class DatabaseDocumentMapper : AbstractDocumentMapper
    {
        
        public DatabaseDocumentMapper(IRepositoryMapper<ISignature,Signature> signatureMapper, IRepositoryMapper<IMessage, Message> messageMapper, IRepositoryMapper<IContractingParty, Edo_ContractingParty> contractingPartyMapper, 
                                      IRepositoryMapper<IConnection, Connection> connectionMapper, IRepositoryMapper<IAttachment, Document> attachmentMapper, Func<EdoDataContext> context)
                                      : base(signatureMapper, messageMapper, contractingPartyMapper, connectionMapper, attachmentMapper, context)
        {
            
        }


        protected override void MapDocumentContentToStorage(IDocument bEntity, Document sEntity)
        {
            var store = this.GetDocumentStore(sEntity);
            // The stream is rewound first so all bytes are captured no matter where the caller
            // left its position.
            bEntity.Content.Position = 0;
            store.BinaryData = new Binary(bEntity.Content.ReadAllBytes());
        }

        protected override void MapDocContentFromStore(Document sEntity, IDocument bEntity)
        {
            var store = this.GetDocumentStore(sEntity);
            if (store.BinaryData != null)
            {
                // Truncating before writing keeps leftover bytes of a longer previous content out
                // of the stream, and the final rewind leaves it ready to be read.
                bEntity.Content.SetLength(0);
                bEntity.Content.WriteData(store.BinaryData.ToArray());
                bEntity.Content.Position = 0;
            }
        }

        protected override byte[] GetDocContentFromStore(Document sEntity)
        {
            var store = this.GetDocumentStore(sEntity);
            if (store.BinaryData != null)
            {
                return store.BinaryData.ToArray();
            }
            return new byte[0];
        }

        Store GetDocumentStore(Document sEntity)
        {
            var store = DataContext.Stores.FirstOrDefault(s => s.ID == sEntity.StoreID);
            // A new empty Store is attached even on the read paths, so reading a document without
            // content leaves it linked to a fresh empty Store.
            if (store.IsNull() || store.BinaryData.IsNull())
            {
                store = new Store() {BinaryData = new Binary(new byte[0])};
                sEntity.Store = store;
            }
            return store;
        }


    }
}
