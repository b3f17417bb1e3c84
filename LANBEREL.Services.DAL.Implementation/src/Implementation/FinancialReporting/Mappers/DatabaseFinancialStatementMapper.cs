/*
 * Keeps financial statement content as binary data in a linked Egrul_Store row instead of a file.
 */
using System.Linq;
using System.Data.Linq;
using System.IO;
using LANBEREL.Services.DAL.Implementation.Utility;
using LANBEREL.Services.DAL.FinancialReporting.Entities;
using DbEntity = LANBEREL.Services.DAL.Implementation.Content.DataContext.Contractors_FinancialStatement;
using DataContext = LANBEREL.Services.DAL.Implementation.Content.DataContext.ContractorsCheckDataContext;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Services.DAL.Implementation.FinancialReporting.Mappers
{
    internal class DatabaseFinancialStatementMapper : AbstractFinancialStatementMapper
    {
        public DatabaseFinancialStatementMapper(DataContext context) : base(context)
        {
        }

        protected override void MapContentToStorage(IFinancialStatement bEntity, DbEntity sEntity)
        {
            // Unchanged content leaves the store row alone; a row is created on first save and
            // reused afterwards, with its data replaced.
            if (bEntity.IsContentChanged)
            {
                if (sEntity.Egrul_Store.IsNull())
                    sEntity.Egrul_Store = new Content.DataContext.Egrul_Store();
                sEntity.Egrul_Store.BinaryData = new Binary(bEntity.Content.ReadAllBytes());
            }
        }

        protected override void GetContentFromStore(Stream contentStream, DbEntity sEntity)
        {
            // Copies the stored bytes into the caller's stream; a linked store row must exist.
            contentStream.WriteData(sEntity.Egrul_Store.BinaryData.ToArray());
        }
    }
}
