namespace LANBEREL.Tax.DAL.Repositories 
{
	using System;
	using System.Collections.Generic;

	using TORDALOR.Utility.Misc;

	using LANBEREL.Infrastructure.DAL.Enums;
	using LANBEREL.Tax.DAL.Builders;
	using LANBEREL.Tax.DAL.Entities;
	using LANBEREL.Tax.DAL.Enums;
	using LANBEREL.UnitOfWork;
	using LANBEREL.Tax.Repository.Entities;

	/// <summary>
	/// Представляет базовые операции хранения объектов документов в постоянном хранилище
	/// </summary>
	public interface IDocumentRepository : IQueryObjectRepository<IDocument, IDocumentBuilder, TaxDocumentQueryParam> {
		/// <summary>
		/// Для входящего файла ищет последний документ
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="throwIfNotFound">if set to <c>true</c> [throw if not found].</param>
		IDocument GetTopDocumentFor(IMessage message, bool throwIfNotFound = true);

		/// <summary>
		/// Возвращает идентификаторы отправленных отчетов по переданным идентификаторам.
		/// </summary>
		/// <param name="reportsToFind">Список идентификаторов отчетов, которые необходимо найти.</param>
		/// <param name="connectionIdentifier">Идентификатор подключения</param>
		/// <returns></returns>
		/// <remarks>ASPNETExchanges</remarks>
		IEnumerable<string> GetSendedReports(IEnumerable<TORDALOR.Utility.Misc.Tuple<string, DateTime>> reportsToFind, string connectionIdentifier);

		/// <summary>
		/// Возвращает словарь, в котором перечислены по идентификаторам подключения для каждого идентификатора отчета Права, на которые он отправлен
		/// </summary>
		IDictionary<string, IEnumerable<string>> GetSendedReports(IEnumerable<TORDALOR.Utility.Misc.Tuple<string, DateTime>> reportsToFind);

		/// <summary>
		/// Получает из переданного списка только те идентификаторы, по которым есть документы.
		/// </summary>
		/// <param name="identifiers"></param>
		/// <returns></returns>
		/// <remarks>ASPNETExchanges Version 5.4.3514.22256</remarks>
		IEnumerable<string> GetExistingDocumentsIdentifiers(IEnumerable<string> identifiers);

		/// <summary>
		/// Возвращает информацию с идентификаторами маршрутов и количеством непрочитанных/непринятых документов по предикату
		/// </summary>
		/// <param name="query"></param>
		/// <returns></returns>
		/// <remarks>ASPNETExchanges Version 5.1.3477.29125</remarks>
		IEnumerable<TaxRouteDocsCountInfo> GetDocumentsCountByRoutes(TaxDocumentQueryParam query);

		/// <summary>
		/// Получить названия вложений документа
		/// </summary>
		IEnumerable<AttachName> GetAttachmentsNamesForDocument(Guid documentIdentifier, int takeCount);

		/// <summary>
		/// Возвращает ограниченный список идентификаторов документов по переданным настройкам
		/// </summary>
		/// <param name="query">Параметры фильтрации документов</param>
		/// <returns></returns>
		/// <remarks>ASPNETExchanges Version 7.4.3881.16065 от 03.06.2012</remarks>
		IEnumerable<string> GetDocumentsIdentifiers(TaxDocumentQueryParam query);

		/// <summary>
		/// Gets the attachments info.
		/// </summary>
		/// <param name="query">The query.</param>
		/// <returns>The <see cref="TaxAttachInfo[]"/> array of <see cref="TaxAttachInfo"/> structs.</returns>
		IEnumerable<TaxAttachInfo> GetAttachmentsInfo(TaxDocumentQueryParam query);

		/// <summary>
		/// Создать временный документ, который является заменителем для документа, локализованного в БД ИОН
		/// </summary>
		/// <returns></returns>
		/// <remarks>ASPNETExchanges&&INFSpoiler Version 4.4.4274.21775 (от 16.01.2013)</remarks>
		IDocument CreateWaitingFakeDocument(IDocument document, DocumentContentType ctype, Direction direction);

		/// <summary>
		/// Помечает все непрочитанные документы, подходящие под критерий, как прочитанные
		/// </summary>
		/// <param name="query">Критерии документов</param>
		void SetViewed(TaxDocumentQueryParam query);

		/// <summary>
		/// Создает документ для экспорта мигрированного документа из предыдущей версии шлюза ИОН
		/// на основе таких данных, как тестовый режим, код отчетности, ФНС получатель,
		/// подразделение ФНС, ГУВД, ТИК, которые берутся из связанного маршрута.
		/// Для маршрутов Росстата все данные берутся из указанного маршрута, как было
		/// в предыдущей версии шлюза.
		/// </summary>
		/// <returns><see cref="IDocument"/> новый документ для экспорта.</returns>
		/// <exception cref="ParamsValidateException">Если не указать прямой базовый документ и
		/// признак того, что документ формируется для Росстата.</exception>
		/// <exception cref="TORDALOR.Utility.Exceptions.ParamsValidateException">Когда параметры пусты или
		/// не соответствуют требованиям.</exception>
		/// <exception cref="TORDALOR.Utility.Exceptions.FindFailedException">Если не указать в карте обновленный
		/// документ для определения нужных данных восстановления.</exception>
		/// <exception cref="IncorrectActionException">Ошибка формирования данных, вероятно, изменяются маршруты.</exception>
		/// <remarks>ASPNETExchanges&&INFSpoiler</remarks>
		IDocumentBuilder CreateNewExternalMigrated();

		/// <summary>Сбрасывает состояния синхронизации с ProxySync.
		/// Например, при перерегистрации подключения.</summary>
		/// <param name="connection">The connection.</param>
		/// <remarks>ASPNETExchanges</remarks>
		void ResetExchangesSyncState(IConnection connection);

		/// <summary>
		/// Есть ли новые документы в сессии
		/// </summary>
		/// <returns></returns>
		bool SessionIsChanged(IDocument document);
		
		/// <summary>
		/// Сохраняет данные об успешной отправке
		/// </summary>
		/// <param name="document">The document.</param>
		/// <param name="message">The message.</param>
		/// <param name="transfer">The transfer.</param>
		/// <remarks>ASPNETExchanges Version 7.3.3818.20604 (от 11.04.2012)</remarks>
		void SaveAfterSend(IDocument document, IMessage message, ITransfer transfer);

		/// <summary>Устанавливает вид вложения</summary>
		/// <param name="attachments">Список вложений для установки.</param>
		/// <remarks>ASPNETExchanges Version 8.2.3924.16377</remarks>
		void SetAttachmentsKnd(IEnumerable<TaxAttachInfo> attachments);
	}
}
