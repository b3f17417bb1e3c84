/*
 * Stores IonOnline report content directly in the database. On save it puts the whole content
 * stream into the Store row's binary column, creating that row when needed. On load it writes the
 * stored bytes back into the entity's content stream.
 */
using System.Data.Linq;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.Extensions.StreamExtensions;

namespace LANBEREL.Tax.DAL.Implementation.Mappers
{
	using Connection = Content.DataContext.Connection;
	using Model = Content.DataContext.IonOnlineReport;
	using Entity = IIonOnlineReport;
	using LANBEREL.Tax.DAL.Implementation.Content.DataContext;

	internal class DatabaseIonOnlineReportMapper : AbstractIonOnlineReportMapper
	{
		public DatabaseIonOnlineReportMapper(IRepositoryMapper<IConnection, Connection> connectionMapper, TaxDataContext context)
			: base(connectionMapper, context)
		{ }

		protected override void MapContentToStorage(Entity bEntity, Model sEntity)
		{
			// The first save of a report has no Store row yet, so one is created and attached
			// here.
			if (sEntity.Store.IsNull())
			{
				sEntity.Store = new Store();
			}

			// Rewinding makes ReadAllBytes see the whole stream, whatever position earlier reads
			// left.
			bEntity.Content.Position = 0;
			sEntity.Store.BinaryData = new Binary(bEntity.Content.ReadAllBytes());
		}

		protected override void MapContentFromStore(Model sEntity, Entity bEntity)
		{
			// A missing Store or missing binary data loads as zero bytes instead of failing.
			var data = sEntity.Store?.BinaryData?.ToArray() ?? new byte[0];
			bEntity.Content.Write(data, 0, data.Length);
			bEntity.Content.Position = 0;
		}
	}
}
