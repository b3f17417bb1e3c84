/*
 * Converts connection records both ways between the business IConnection and the LINQ to SQL
 * Connection row. When writing to storage, it looks up the company and department rows in
 * DataContext by their identifier strings and creates the sync-info row if there is none. When
 * reading, it takes the company from the current user's available companies and passes the
 * department to the injected department mapper. Identifiers are stored as Guid strings and parsed
 * back with new Guid. The one-argument read overload creates a ConnectionEntity and fills it
 * through the two-argument overload.
 */
using System;
using System.Linq;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Fsgs.DAL.Implementation.Content.DataContext;

namespace LANBEREL.Fsgs.DAL.Implementation.Content.Mappers
{
	/// <summary>
	/// Маппер между хранилищем и бизнес сущностью для Connection
	/// </summary>
	internal class ConnectionMapper : LinqToSqlMapper<IConnection, Connection, FsgsDataContext>
	{
		/// <summary>
		/// Used only on the read path to build the business department from its row; the write path
		/// looks the department up in DataContext instead.
		/// </summary>
		protected IRepositoryMapper<IDepartment, Department> _departmentMapper;

		/// <summary>
		/// Source of CompaniesAvailableForCurrentUser; reading a connection whose company is not in
		/// that list makes First throw InvalidOperationException.
		/// </summary>
		private readonly IApplicationDataState _appState;

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="departmentMapper">Маппер подразделений</param>
		/// <param name="appState">Состояние программы</param>
		/// <param name="context">Контекст</param>
		public ConnectionMapper(IRepositoryMapper<IDepartment, Department> departmentMapper, IApplicationDataState appState, FsgsDataContext context)
			: base(context)
		{
			_departmentMapper = departmentMapper;
			_appState = appState;
		}

		/// <summary>
		/// Выполняет отображение бизнес сущности на сущность хранилища
		/// </summary>
		/// <param name="bEntity">Объект бизнес модели</param>
		/// <param name="sEntity">Объект хранилища</param>
		public override void MapBusinesToStorage(IConnection bEntity, Connection sEntity)
		{
			// Stored as the Guid's string form, which the read side parses back with new Guid, so
			// the column must keep that format.
			sEntity.Identifier = bEntity.Identifier.ToString();

			// Finds an existing company row by identifier; if none matches, the connection gets a
			// null company and no company row is created. bEntity.Company must be set, or this
			// throws.
			var company = DataContext.Companies.FirstOrDefault(c => c.Identifier == bEntity.Company.Identifier.ToString());
			sEntity.Company = company;

			sEntity.Okpo = bEntity.Okpo;
			sEntity.Email = bEntity.Email;

			// bEntity.Department must be set here, while the read side accepts a row without a
			// department; an unmatched identifier leaves the department null.
			var department = DataContext.Departments.FirstOrDefault(c => c.Identifier == bEntity.Department.Identifier.ToString());
			sEntity.Department = department;

			sEntity.CanExchangeMail = bEntity.CanExchangeMail;

			// Requires bEntity.SyncInfo to be non-null; the read path always creates one, so
			// entities loaded through this mapper satisfy it.
			MapSyncInfoBusinessToStorage( sEntity, bEntity );

			sEntity.LastSyncExchangeNumber = bEntity.LastSyncExchangeNumber;
			sEntity.LastSyncTransactionNumber = bEntity.LastSyncTransactionNumber;
			sEntity.SyncConnectionIdentifier = bEntity.SyncConnectionIdentifier;
			sEntity.IsMain = bEntity.IsMain;
			sEntity.Comment = bEntity.Comment;
			sEntity.DepartmentDivisionCode = bEntity.DepartmentDivisionCode;

			// Stored as a byte and cast back to CryptMode on read, so only enum values from 0 to
			// 255 round-trip.
			sEntity.CryptMode = (byte)bEntity.CryptMode;
			
			sEntity.ConnectionRegistered = bEntity.ConnectionRegistered;
			sEntity.AdditionalRegistrationMessage = bEntity.AdditionalRegistrationMessage;
		}

		/// <summary>
		/// Выполняет отображение сущности хранилища на бизнес сущность
		/// </summary>
		/// <param name="sEntity">Объект хранилища</param>
		/// <param name="bEntity">Объект бизнес-модели</param>
		public override void MapStorageToBusines(Connection sEntity, IConnection bEntity)
		{
			bEntity.Identifier = new Guid(sEntity.Identifier);
			// Matches by Guid, so sEntity.Company must be loaded and its identifier must be a
			// valid Guid string.
			bEntity.Company = _appState.CompaniesAvailableForCurrentUser.First(c => c.Identifier == new Guid(sEntity.Company.Identifier));

			bEntity.Email = sEntity.Email;
			bEntity.Okpo = sEntity.Okpo;
			// When the row has no department, bEntity.Department keeps whatever value it already
			// had.
			if (sEntity.Department != null)
			{
				bEntity.Department = _departmentMapper.MapStorageToBusines(sEntity.Department);
			}

			bEntity.CanExchangeMail = sEntity.CanExchangeMail;

			MapSyncInfoStorageToBusiness( sEntity, bEntity );

			bEntity.LastSyncTransactionNumber = sEntity.LastSyncTransactionNumber;
			bEntity.LastSyncExchangeNumber = sEntity.LastSyncExchangeNumber;
			bEntity.SyncConnectionIdentifier = sEntity.SyncConnectionIdentifier;
			bEntity.IsMain = sEntity.IsMain;
			bEntity.Comment = sEntity.Comment;
			bEntity.DepartmentDivisionCode = sEntity.DepartmentDivisionCode;

			bEntity.CryptMode = (LANBEREL.Repository.Enums.CryptMode)sEntity.CryptMode;

			bEntity.ConnectionRegistered = sEntity.ConnectionRegistered;
			bEntity.AdditionalRegistrationMessage = sEntity.AdditionalRegistrationMessage;
		}

		/// <summary>
		/// Выполняет отображение сущности хранилища на бизнес сущность
		/// </summary>
		/// <param name="sEntity">Объект хранилища</param>
		/// <returns>Объект бизнес-модели</returns>
		public override IConnection MapStorageToBusines(Connection sEntity)
		{
			var result = new ConnectionEntity();

			MapStorageToBusines(sEntity, result);

			return result;
		}

		/// <summary>
		/// Метод отображает информацию о синхронизации со слоя данных в бизнес-сущность
		/// </summary>
		/// <param name="sEntity">сущность слоя данных</param>
		/// <param name="bEntity">бизнес-сущность</param>
		private void MapSyncInfoStorageToBusiness( Connection sEntity, IConnection bEntity )
		{
			// Always a new object, so rows without sync info still yield a non-null SyncInfo
			// holding ConnectionSyncInfo defaults.
			bEntity.SyncInfo = new ConnectionSyncInfo();

			if ( sEntity.SyncInfo != null )
			{
				// Stored states are ints cast to SyncStates; the write side casts them back to
				// int.
				bEntity.SyncInfo.ExchangesSyncState = (SyncStates)sEntity.SyncInfo.ExchangesSyncState;
				bEntity.SyncInfo.LastExchangesSyncDate = sEntity.SyncInfo.LastExchangesSyncDate;
				bEntity.SyncInfo.LastParametersSyncDate = sEntity.SyncInfo.LastParametersSyncDate;
				bEntity.SyncInfo.ParametersSyncState = (SyncStates)sEntity.SyncInfo.ParametersSyncState;
			}
		}

		/// <summary>
		/// Метод отображает информацию о синхронизации из бизнес-сущности в сущность слоя данных
		/// </summary>
		/// <param name="sEntity">сущность слоя данных</param>
		/// <param name="bEntity">бизнес-сущность</param>
		private void MapSyncInfoBusinessToStorage( Connection sEntity, IConnection bEntity )
		{
			if ( sEntity.SyncInfo == null )
			{
				// A sync-info row is created only on the first save; after that, the existing row
				// is updated in place.
				sEntity.SyncInfo = new DataContext.SyncInfo();
			}
			sEntity.SyncInfo.ExchangesSyncState = (int)bEntity.SyncInfo.ExchangesSyncState;
			sEntity.SyncInfo.LastExchangesSyncDate = bEntity.SyncInfo.LastExchangesSyncDate;
			sEntity.SyncInfo.LastParametersSyncDate = bEntity.SyncInfo.LastParametersSyncDate;
			sEntity.SyncInfo.ParametersSyncState = (int)bEntity.SyncInfo.ParametersSyncState;
		}
	}
}
