namespace LANBEREL.Tax.DAL.Repositories {
	using System;
	using System.Collections.Generic;

	using LANBEREL.UnitOfWork;
	using TORDALOR.Utility;
	using TORDALOR.Utility.Misc;

	using LANBEREL.Tax.DAL.Entities;
	using LANBEREL.Tax.DAL.Builders;
	using LANBEREL.Tax.DAL.Enums;
	using LANBEREL.Tax.DAL.QueryObjects;

	/// <summary>
	/// Provides object persistence storage operations.
	/// </summary>
	public interface IConnectionRepository : IQueryObjectRepository<IConnection, IConnectionBuilder, ConnectionQueryParam> {
		/// <summary>
		/// Получает идентификаторы участников в маршруте представителя, у которых есть ошибки.
		/// </summary>
		/// <returns></returns>
		List<string> GetRepresentativeConnectionsWithErrors();

		/// <summary>
		/// Возвращает идентификаторы доступных прав доступа.
		/// </summary>
		IEnumerable<string> GetAvailableConnectionsIdentifiers();

		/// <summary>
		/// Возвращает информацию о правах доступа и их маршруте по указанному запросу.
		/// </summary>
		/// <param name="query">Параметры запроса.</param>
		/// <returns></returns>
		/// <remarks>
		/// ASPNETExchanges Version 5.1.3479.16333 (от 06.09.2011)
		/// </remarks>
		IEnumerable<TaxConnectionInfo> GetConnectionsInfos(ConnectionQueryParam query);

		/// <summary>
		/// Возвращает переданные идентификаторы компаний для которых есть подключения.
		/// </summary>
		/// <param name="companiesIdentifiers">Идентификаторы компаний.</param>
		/// <returns>
		/// Переданные идентификаторы компаний для которых есть подключения.
		/// </returns>
		/// <remarks>LANBEREL.Extractor Version 15.1.3150.15995 (от 29.06.2011)</remarks>
		IEnumerable<Guid> FilterCompaniesByExistConnections(IEnumerable<Guid> companiesIdentifiers);

		/// <summary>
		/// Для переданного идентификатора Права доступа получить идентификаторы маршрутов у которых есть отчеты.
		/// </summary>
		/// <param name="connectionIdentifier">
		/// Идентификатор подключения (права доступа).
		/// </param>
		/// <returns>Искомый список</returns>
		/// <remarks>LANBEREL.Reporting Version 1.7.3283.16124</remarks>
		IEnumerable<string> GetRoutesIdentifiersWithDocs(string connectionIdentifier);

		/// <summary>
		/// Устанавливает разрешение на субподпись
		/// </summary>
		void SetCanCustomSign(string identifier, bool canCustomSign);

	}
}
