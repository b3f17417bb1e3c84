/*
 * Converts connections between the business IConnection and the stored Connection row, and hands
 * each license and activity area to its own mapper. Saving sets the identifier and company. Then,
 * for licenses and for activity areas separately, and only when that collection's change flag is
 * set, it deletes stored rows missing from the business list, adds rows for new items and remaps
 * the rest, all matched by Guid string. Loading takes the company from the application state and
 * hands the child lists over as delegates.
 */
namespace LANBEREL.Fsrar.DAL.Implementation.Mappers
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	
	using LANBEREL.Utility.Extensions;
	using LANBEREL.Infrastructure.DAL;
	using Entities;
	using DataContext;
	using UnitOfWork;
	using UnitOfWork.Linq2Sql;	
	using Utility;
		
	internal class ConnectionMapper : LinqToSqlMapper<IConnection, Connection, FsrarDataContext>
	{
		protected IRepositoryMapper<ILicense, License> _licenseMapper;
		protected IRepositoryMapper<IActivityArea, ActivityArea> _activityAreaMapper;
		/// <summary>
		/// Supplies the companies the current user may see; loading resolves the connection's
		/// company only from this list.
		/// </summary>
		private readonly IApplicationDataState _appState;

		public ConnectionMapper(IApplicationDataState appState, IRepositoryMapper<ILicense, License> licenseMapper, IRepositoryMapper<IActivityArea, ActivityArea> activityAreaMapper, FsrarDataContext context) : base(context)
		{
			_appState = appState;
			_licenseMapper = licenseMapper;
			_activityAreaMapper = activityAreaMapper;
		}

		public override void MapBusinesToStorage(IConnection bEntity, Connection sEntity)
		{
			sEntity.Identifier = bEntity.Identifier.ToString();
			// First throws InvalidOperationException when no stored company has the business
			// company's Guid string.
			sEntity.Company = base.DataContext.Companies.First(c => c.Identifier == bEntity.Company.Identifier.ToString());
			// Mapping Licenses to storage
			if (bEntity.IsLicensesChanged)
			{
				// Delete Licenses that aren't in business
				IEnumerable<License> deleteLicenses = sEntity.Licenses
					.Where(s => !bEntity.Licenses.Any(x => x.Identifier.ToString() == s.Identifier));
				// Marked for deletion at submit; matching compares the stored string with
				// Guid.ToString(), the lowercase hyphenated form.
				base.DataContext.Licenses.DeleteAllOnSubmit(deleteLicenses);

				// Licenses that are new
				IEnumerable<ILicense> newLicenseEntities = bEntity.Licenses
					.Where(s => !sEntity.Licenses.Any(x => x.Identifier == s.Identifier.ToString()));
				
				foreach (ILicense newLicenseEntity in newLicenseEntities)
				{
					License license = new License();
					// Assigning Connection attaches the new row to this connection.
					license.Connection = sEntity;
					_licenseMapper.MapBusinesToStorage(newLicenseEntity, license);
				}
				
				// Update licenses
				foreach (ILicense updateEntity in bEntity.Licenses.Except(newLicenseEntities))
				{
					// Each remaining business license is expected to have a stored row with the
					// same identifier.
					License license = sEntity.Licenses.First(s => s.Identifier == updateEntity.Identifier.ToString());
					_licenseMapper.MapBusinesToStorage(updateEntity, license);
				}
			}
			// Mapping ActivityAras to Storage
			if (bEntity.IsActivityAreasChanged)
			{
				// Delete Areas that aren't in business
				IEnumerable<ActivityArea> deleteAreas = sEntity.ActivityAreas
					.Where(s => !bEntity.ActivityAreas.Any(x => x.Identifier.ToString() == s.Identifier));
				base.DataContext.ActivityAreas.DeleteAllOnSubmit(deleteAreas);

				// Areas that are new
				IEnumerable<IActivityArea> newActivityAreaEntities = bEntity.ActivityAreas
					.Where(s => !sEntity.ActivityAreas.Any(x => x.Identifier == s.Identifier.ToString()));
				
				foreach (IActivityArea newLicenseEntity in newActivityAreaEntities)
				{
					ActivityArea activityArea = new ActivityArea();
					activityArea.Connection = sEntity;
					_activityAreaMapper.MapBusinesToStorage(newLicenseEntity, activityArea);
				}
				
				// Update areas
				foreach (IActivityArea updateEntity in bEntity.ActivityAreas.Except(newActivityAreaEntities))
				{
					ActivityArea activityArea = sEntity.ActivityAreas.First(s => s.Identifier == updateEntity.Identifier.ToString());
					_activityAreaMapper.MapBusinesToStorage(updateEntity, activityArea);
				}
			}
		}
		
		public override void MapStorageToBusines(Connection sEntity, IConnection bEntity)
		{
			bEntity.Identifier = new Guid(sEntity.Identifier);
			// Throws InvalidOperationException if the stored company is not among the current
			// user's available companies.
			bEntity.Company = _appState.CompaniesAvailableForCurrentUser.First(c => c.Identifier == new Guid(sEntity.Company.Identifier));
		}

		public override IConnection MapStorageToBusines(Connection sEntity)
		{
			// The delegates read the stored licenses and areas when invoked, so the business lists
			// reflect the row's state at that time.
			IConnection bEntity = new ConnectionEntity(() => sEntity.Licenses.Select(l => _licenseMapper.MapStorageToBusines(l)).ToList(), () => sEntity.ActivityAreas.Select(l => _activityAreaMapper.MapStorageToBusines(l)).ToList());
			this.MapStorageToBusines(sEntity, bEntity);
			return bEntity;
		}		  
	}
}
