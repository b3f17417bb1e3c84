using System;

using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Repositories;
using LANBEREL.Pfr.DAL.Enums;

namespace LANBEREL.Pfr.DAL
{
	/// <summary>
	/// Filter for looking up pension fund departments by registration number and name; both members
	/// are plain strings, so either may be left null.
	/// </summary>
	public struct PfrDepartmentQueryParam
	{
		public string RegNumber { get; set; }
		public string Name { get; set; }
	}

	/// <summary>
	/// Определяет параметры выборки документа из БД
	/// </summary>
	public struct PfrDocumentQueryParam
	{
		/// <summary>
		/// Пропустить указанное количество записей
		/// </summary>
		public int? SkipCount { get; set; }

		/// <summary>
		/// Взять указанное количество записей
		/// </summary>
		public int? TakeCount { get; set; }

		/// <summary>
		/// Сортировка по дате создания
		/// </summary>
		public OrderBy? OrderByCreationDate { get; set; }

		/// <summary>
		/// Идентификатор документа
		/// </summary>
		public string Identifier { get; set; }

		/// <summary>
		/// Nullable, so leaving it unset lets the query cover every document type.
		/// </summary>
		public PFRDocumentType? DocumentType { get; set; }
	}

	/// <summary>
	/// Filter for processing queue items; every member is nullable or a reference, so a default
	/// value of the struct sets no condition of its own.
	/// </summary>
	public struct PfrProcessingItemQueryParam
	{
		/// <summary>
		/// Пропустить указанное количество записей
		/// </summary>
		public int? SkipCount { get; set; }

		/// <summary>
		/// Взять указанное количество записей
		/// </summary>
		public int? TakeCount { get; set; }

		/// <summary>
		/// Сортировка по дате создания
		/// </summary>
		public OrderBy? OrderByCreationDate { get; set; }

		/// <summary>
		/// Список идентификаторов подключений с которыми связаны записи обработки запроса
		/// </summary>
		public List<String> RelatedConnectionsIdentifiers { get; set; }

		/// <summary>
		/// Identifier of the exchange whose processing items are wanted.
		/// </summary>
		public String ExchangeId { get; set; }

		/// <summary>
		/// Nullable, so leaving it unset lets items in any processing status through.
		/// </summary>
		public ProcessingStatus? Status { get; set; }

		/// <summary>
		/// Identifier of an item to leave out of the result.
		/// </summary>
		public String ExcludedIdentifier { get; set; }
		
		/// <summary>
		/// Nullable, so leaving it unset places no condition on the remote transfer identifier.
		/// </summary>
		public long? RemoteTransferId { get; set;}
	}

	/// <summary>
	/// Определяет параметры выборки документов из БД
	/// </summary>
	public struct PfrExchangeQueryParam
	{
		/// <summary>
		/// Пропустить указанное количество записей
		/// </summary>
		public int? SkipCount { get; set; }

		/// <summary>
		/// Получить записи с указанным статусом заполнения
		/// </summary>
		public bool? ReturnEmpty { get; set; }

		/// <summary>
		/// Взять указанное количество записей
		/// </summary>
		public int? TakeCount { get; set; }

		/// <summary>
		/// Вернуть только записи с указанным статусом
		/// </summary>
		public bool? GetWithCreatedStatus { get; set; }

		/// <summary>
		/// Сортировка по дате создания
		/// </summary>
		public OrderBy? OrderByCreationDate { get; set; }

		/// <summary>
		/// Список идентификаторов подключений с которыми связаны обменые документы
		/// </summary>
		public List<String> RelatedConnectionsIdentifiers { get; set; }

		/// <summary>
		/// Список статусов обменных документов
		/// </summary>
		public List<DocumentExchangeStatus> Statuses { get; set; }

		/// <summary>
		/// The flags GetSpecifications, GetLetters and GetLettersAndSpecifications are separate
		/// nullable switches, so the query code decides how they combine when more than one is set.
		/// </summary>
		public bool? GetSpecifications { get; set; }

		public bool? GetLetters { get; set; }

		public List<DocumentExchangeCategories> Categories { get; set; }

		/// <summary>
		/// StartAfterDate and StartBeforeDate bound the exchange start date from two sides; either
		/// may be left null for an open range.
		/// </summary>
		public DateTime? StartAfterDate { get; set; }
		public DateTime? StartBeforeDate { get; set; }
		public bool? Viewed { get; set; }
		/// <summary>
		/// Reporting period filter, given as an interface so any period implementation can be
		/// passed; Year is a separate nullable filter.
		/// </summary>
		public IReportingPeriod Period { get; set; }
		public int? Year { get; set; }
		public string Description { get; set; }
		public string Identifier { get; set; }
		public bool? GetReadyToSend { get; set; }
		public string ExchangeId { get; set; }

		/// <summary>
		/// Уникальный идентификатор входящего транзакционного письма или запроса, на которое составляется ответ.
		/// </summary>
		public string ByRelatedTransactionIdentifier { get; set; }
		public bool? GetLettersAndSpecifications { get; set; }
		/// <summary>
		/// List of exchange identifiers to select, next to the single Identifier member.
		/// </summary>
		public List<String> ByIdentifiers { get; set; }

		/// <summary>
		/// Флаг указывает схему синхронизации с ПФР.
		/// Обмены и транзакции, имеющие признак требования синхронизации availableInSync, в выборку не включаются.
		/// Для выборки данных по схеме "Разные запросы" следует установить флаг в NeedSync = false. 
		/// </summary>
		public bool? NeedSync { get; set; }

		/// <summary>
		/// Nullable, so leaving it unset places no condition on year or quarter corrections.
		/// </summary>
		public bool? HasYearQuarterCorrection { get; set; }

		/// <summary>
		/// Exchange types to select, taken as a sequence rather than a list.
		/// </summary>
		public IEnumerable<ExchangeType> Types { get; set; }

		/// <summary>
		/// Используется, если необходимо вернуть только обмены, которые имеют 
		/// вложенные транзакции с заданным документом.
		/// </summary>
		public PFRDocumentType? WithDocumentType { get; set; }

		/// <summary>
		/// Ануправленческий отчет не имеет направления. Дополнительно добавлен фильтр по этому направлению
		/// </summary>
		public Direction? Direction { get; set; }

		/// <summary>
		/// По каким обменам осуществлять выборку - отфильтрует обмены, у которых ResponseTo не равен null
		/// </summary>
		public string ResponseTo { get; set; }

		/// <summary>
		/// Login of the user the exchanges are selected for.
		/// </summary>
		public String UserLogin { get; set; }
	}

	/// <summary>
	/// Filter for connections; arrays of identifiers stand next to single nullable identifiers, so
	/// both kinds of condition can be given.
	/// </summary>
	public struct PfrConnectionQueryParam
	{
		/// <summary>
		/// Возвращаемые подключения
		/// </summary>
		public Guid[] ConnectionIdentifiers { get; set; }

		/// <summary>
		/// Companies whose connections are returned; CompanyIdentifier below is the single-company
		/// form.
		/// </summary>
		public Guid[] CompanyIdentifiers { get; set; }

		/// <summary>
		/// Email
		/// </summary>
		public string Email { get; set; }

		/// <summary>
		/// Признак того, что подключения принадлежат тестовой компании ПФР.
		/// </summary>
		public bool? ForArchiveCompany { get; set; }

		/// <summary>
		/// Признак, что есть права на обмен почтой
		/// </summary>
		public bool? CanExchangeMail { get; set; }

		/// <summary>
		/// Доступные подключения
		/// </summary>
		public bool? IsAvailable { get; set; }

		/// <summary>
		/// Nullable, so leaving it unset places no condition on whether a connection allows sync.
		/// </summary>
		public bool? AllowSync { get; set; }

		/// <summary>
		/// Company the connection represents, as opposed to the company that owns it.
		/// </summary>
		public Guid? RepresentedForCompanyIdentifier { get; set; }

		public Guid? CompanyIdentifier { get; set; }

		public Guid? DepartmentIdentifier { get; set; }

		public string RegNumber { get; set; }

		/// <summary>
		/// Nullable, so leaving it unset lets every taxpayer type through.
		/// </summary>
		public TaxpayerTypeEnum? TaxpayerType { get; set; }

		/// <summary>
		/// Возвращает компании, у которых два и больше подключений
		/// </summary>
		public bool? CompanyWithMultiConnections { get; set; }
	}

	/// <summary>
	/// Paging and company filter for the disabled reporting query.
	/// </summary>
	public struct PfrDisabledReportingQueryParam
	{
		public int? SkipCount { get; set; }
		public int? TakeCount { get; set; }
		public Guid[] CompanyIdentifiers { get; set; }
	}
}
