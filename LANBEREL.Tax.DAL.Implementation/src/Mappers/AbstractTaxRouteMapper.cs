/*
 * Maps tax routes between the business entity and the LINQ to SQL row, together with the route's
 * report templates. Scalar fields are copied directly. The procuration bytes and template contents
 * go through abstract hooks, so a derived class chooses where they are stored. Saving merges the
 * business template list into the row's templates by the pair of Knd and Version. Loading a new
 * entity returns a proxy: the procuration content and the template list are both read only on
 * demand, through DataContext.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Principal;
using LANBEREL.Repository.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.Extensions.StreamExtensions;

namespace LANBEREL.Tax.DAL.Implementation.Mappers
{
	using Entity = ITaxRoute;
	using Model = TaxRoute;

	internal abstract class AbstractTaxRouteMapper : LinqToSqlMapper<Entity, Model, TaxDataContext>
	{
		/// <summary>
		/// Set once in the constructor from the Windows identity of the running process.
		/// </summary>
		private string _currentUserSID;

		public static IEnumerable<string> _accessibleRoutesIdentifier;

		public static readonly object _accessibleRoutesloock = new object();

		protected abstract void MapProcurationContentToStorage(Entity bEntity, Model sEntity);
		protected abstract void MapProcurationContentFromStore(Model sEntity, Entity bEntity);
		protected abstract byte[] GetProcurationContentFromStore(Model sEntity);

		protected abstract System.IO.Stream GetTemplateContentFromStore(Model route, Content.DataContext.ReportTemplate template);
		protected abstract void MapTemplateContentToStorage(Model route, ITaxReportTemplate bEntity, Content.DataContext.ReportTemplate sEntity);

		public AbstractTaxRouteMapper(Func<TaxDataContext> contextAccessor)
			: base(contextAccessor)
		{
			// Throws if WindowsIdentity.GetCurrent().User is null, so creating the mapper requires
			// a Windows identity that has a SID.
			_currentUserSID = System.Security.Principal.WindowsIdentity.GetCurrent().User.ToString();
		}

		public override void MapBusinesToStorage(Entity bEntity, Model sEntity)
		{
			sEntity.Identifier = bEntity.Identifier.ToString();
			sEntity.Kpp = bEntity.KppString;
			sEntity.TaxCode = bEntity.TaxCode;
			sEntity.Comment = bEntity.Comment;
			sEntity.IsMain = bEntity.IsMain;
			sEntity.IsNotActive = bEntity.IsNotActive;
			sEntity.LastSyncExchangeNumber = bEntity.LastSyncExchangeNumber;
			MapProcurationContentToStorage(bEntity, sEntity);

			// If the templates were never loaded, the stored templates are left exactly as they
			// are and none are deleted.
			if (bEntity.IsTemplatesLoaded)
			{
				foreach (var bTemplate in bEntity.Templates)
				{
					// A template is identified by Knd together with Version, so the same Knd with
					// two versions gives two separate rows.
					var sTemplate = sEntity.ReportTemplates.FirstOrDefault(t => t.Knd == bTemplate.Knd && t.Version == bTemplate.Version);
					if (sTemplate == null)
					{
						sTemplate = new Content.DataContext.ReportTemplate { Knd = bTemplate.Knd, Version = bTemplate.Version };
						sEntity.ReportTemplates.Add(sTemplate);
					}

					// New rows are still added when the content is not loaded, but their stored
					// content is written only when it is loaded.
					if (bTemplate.IsContentLoaded)
					{
						MapTemplateContentToStorage(sEntity, bTemplate, sTemplate);
					}
				}
				// Any stored template with no matching Knd/Version in the business list is
				// removed. For example, stored (A,1),(A,2) against business (A,2) deletes (A,1).
				var templatesForDelete =
					sEntity.ReportTemplates.Where(st => !bEntity.Templates.Any(bt => bt.Knd == st.Knd && bt.Version == st.Version))
						.ToArray();
				// The rows are only marked here, and the delete happens when the DataContext
				// submits its changes.
				DataContext.ReportTemplates.DeleteAllOnSubmit(templatesForDelete);
			}
		}

		public override void MapStorageToBusines(Model sEntity, Entity bEntity)
		{
			SharedMapStorageToBusines(sEntity, bEntity);
			MapProcurationContentFromStore(sEntity, bEntity);
		}

		public override Entity MapStorageToBusines(Model sEntity)
		{
			// The query runs when the template factory is invoked, not now. ToArray ends the
			// database query before each row is wrapped in an entity with a lazy content reader.
			var bEntity = new ProxyTaxRouteEntity(s => s.WriteData(GetProcurationContentFromStore(sEntity)),
				() => DataContext.ReportTemplates
					.Where(t => t.RouteID == sEntity.ID)
					.ToArray()
					.Select(sTemplate => new TaxReportTemplateEntity(c =>
					{
						using (var templateContent = GetTemplateContentFromStore(sEntity, sTemplate))
						{
							// The stream returned by the hook is disposed after the copy, so a
							// hook may return an open file.
							templateContent.StreamCopyTo(c, 4132);
						}
						// для того чтобы можно было повторно читать метод после возвращения потока
						c.Position = 0;
					})
					{
						Knd = sTemplate.Knd,
						Version = sTemplate.Version
					})
					.Cast<ITaxReportTemplate>()
					.ToList());

			SharedMapStorageToBusines(sEntity, bEntity);
			return bEntity;
		}

		public void SharedMapStorageToBusines(Model sEntity, Entity bEntity)
		{
			// Throws if the stored identifier is not a valid GUID string.
			bEntity.Identifier = new Guid(sEntity.Identifier);
			bEntity.KppString = sEntity.Kpp;
			bEntity.TaxCode = sEntity.TaxCode;
			bEntity.Comment = sEntity.Comment;
			bEntity.IsMain = sEntity.IsMain;
			bEntity.IsNotActive = sEntity.IsNotActive;
			bEntity.LastSyncExchangeNumber = sEntity.LastSyncExchangeNumber;
		}
	}
}
