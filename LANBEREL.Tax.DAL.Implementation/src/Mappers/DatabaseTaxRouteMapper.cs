/*
 * Stores tax route procuration content and report template content as binary data in Store rows of
 * the same data context. Each route or template holds an optional store id. When the id is
 * missing, a new Store is attached on write, and the read side returns empty content. Streams
 * handed back or filled are rewound to position 0 for the caller.
 */
using System;
using System.Linq;
using LANBEREL.Tax.DAL.Implementation.Content;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.DAL.Implementation.Mappers
{
    class DatabaseTaxRouteMapper : AbstractTaxRouteMapper
    {
        public DatabaseTaxRouteMapper(Func<TaxDataContext> contextAccessor) : base(contextAccessor) { }

        protected override byte[] GetProcurationContentFromStore(TaxRoute sEntity)
        {
            // A missing store id or a null BinaryData gives an empty array. An id that matches no
            // row makes First throw.
            return sEntity.ProcurationStoreID.HasValue ? DataContext.Stores.First(s => s.ID == sEntity.ProcurationStoreID.Value).BinaryData?.ToArray() ?? new byte[0] : new byte[0];
        }

        /// <summary>
        /// The target is cleared before writing so that older, longer content leaves nothing
        /// behind. It is then rewound so callers read from the start.
        /// </summary>
        protected override void MapProcurationContentFromStore(TaxRoute sEntity, ITaxRoute bEntity)
        {
            var procurationContent = GetProcurationContentFromStore(sEntity);
            bEntity.ProcurationContent.SetLength(0);
            bEntity.ProcurationContent.WriteData(procurationContent);

            bEntity.ProcurationContent.Position = 0;
        }

        protected override void MapProcurationContentToStorage(ITaxRoute bEntity, TaxRoute sEntity)
        {
            Store sStore;
            // With no store id yet, a new Store is attached through the navigation property, so it
            // is inserted together with the route.
            if (!sEntity.ProcurationStoreID.HasValue)
            {
                sEntity.Store = new Store();
                sStore = sEntity.Store;
            }
            else
            {
                sStore = DataContext.Stores.First(s => s.ID == sEntity.ProcurationStoreID.Value);
            }
            // Bytes are copied only when the content changed. A freshly created Store with
            // unchanged content keeps its default BinaryData.
            if (bEntity.IsProcurationContentChanged)
            {
                // The stream is rewound before reading everything and again afterwards, so the
                // business entity's stream stays usable from the start.
                bEntity.ProcurationContent.Position = 0;
                sStore.BinaryData = new System.Data.Linq.Binary(bEntity.ProcurationContent.ReadAllBytes());
                bEntity.ProcurationContent.Position = 0;
            }
        }

        protected override void MapTemplateContentToStorage(TaxRoute route, ITaxReportTemplate bEntity, ReportTemplate sEntity)
        {
            Store sStore;
            if (!sEntity.StoreID.HasValue)
            {
                sEntity.Store = new Store();
                sStore = sEntity.Store;
            }
            else
            {                
                sStore = DataContext.Stores.First(s => s.ID == sEntity.StoreID.Value);
            }

            // Templates are written whenever their content has been loaded, not only when it
            // changed. Unloaded content leaves the stored bytes as they are.
            if (bEntity.IsContentLoaded)
            {
                bEntity.Content.Position = 0;
                sStore.BinaryData = new System.Data.Linq.Binary(bEntity.Content.ReadAllBytes());
                bEntity.Content.Position = 0;
            }
        }

        /// <summary>
        /// A template with no store yields an empty MemoryStream. Otherwise the stored bytes, or an
        /// empty array if they are null, are wrapped in a stream obtained from
        /// StreamLocator.GetTempStream.
        /// </summary>
        protected override System.IO.Stream GetTemplateContentFromStore(TaxRoute route, ReportTemplate template)
        {
            return template.StoreID.HasValue ?
                StreamLocator.GetTempStream(DataContext.Stores.First(s => s.ID == template.StoreID.Value).BinaryData?.ToArray() ?? new byte[0]) :
                new System.IO.MemoryStream();
        }
    }
}
