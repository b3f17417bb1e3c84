using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.DAL
{
    /// <summary>
    /// Структура с параметрами фильтрации для объекта доступа к документам
    /// </summary>
    public struct TaxDocumentQueryParam
    {
        /// <summary>
        /// Количество пропускаемых элементов
        /// </summary>
        public int? SkipCount { get; set; }

        /// <summary>
        /// Количество возвращаемых элементов
        /// </summary>
        public int? TakeCount { get; set; }

        /// <summary>
        /// Идентификаторы
        /// </summary>
        public IEnumerable<string> Identifiers { get; set; }

        /// <summary>
        /// Объекты и подобъекты связаны с маршрутами
        /// </summary>
        public bool? WithRoute { get; set; }

        /// <summary>
        /// Только подлежащие
        /// </summary>
        public bool? IsTopDocument { get; set; }

        /// <summary>
        /// Документ не был отправлен
        /// </summary>
        public bool? IsWaiting { get; set; }

        /// <summary>
        /// Синхронизироать документ
        /// </summary>
        public bool? IsDirty { get; set; }

        /// <summary>
        /// Документ считается отправленным, но ИФНС не подтвердила его отправку
        /// </summary>
        public bool? IsMaling { get; set; }

        public bool? IsXmlQuery { get; set; }

        /// <summary>
        /// Подлежащие с KND "1160080" ("Принятие налоговым органом представленного
        /// сообщения сделки (операции) контролируемой по взаимозависимости")
        /// <remarks>или имеющие только подлежащие с KND "1160080"</remarks>
        /// </summary>
        public bool? IsAcceptedLetter { get; set; }

        /// <summary>
        /// Подлежащие с KND "1160081" ("Подача юридическим или физическим лицом, которое
        /// меньше 50 процентов в другом лице, сообщения о сделке (операции) об
        /// изменении используемых цен (порядка определения и корректировки) по
        /// сделкам (операциям) контролируемым по взаимозависимости")
        /// <remarks>или имеющие только подлежащие с KND "1160081"</remarks>
        /// </summary>
        public bool? IsRequirement { get; set; }

        /// <summary>
        /// Подлежащие с KND "1160080" ("Принятие налоговым органом представленного
        /// сообщения сделки (операции) контролируемой по взаимозависимости"),
        /// или имеющие только подлежащие с KND "1160080"
        /// </summary>
        public bool? IsComplaint { get; set; }

        /// <summary>
        /// Подлежащие с KND "1191005" ("Исх. запрос о пред. исчислении и уплате ЕСН"),
        /// или имеющие только подлежащие с KND "1191005"
        /// </summary>
        public bool? IsInfoRequest { get; set; }

        /// <summary>
        /// Признак просмотренности
        /// </summary>
        public bool? Viewed { get; set; }

        /// <summary>
        /// Документ не отправлен в ИФНС или ожидает ответа
        /// </summary>
        public bool? IsProcessing { get; set; }

        /// <summary>
        /// Входящий документ - подлежащее с KND "1160080" или "1160081" и его состояние не обработано,
        /// или исходящий документ - подлежащее с KND "1160080" или "1160081" и состоянние "Подлежит отправке"
        /// </summary>
        public bool? IsProcessingLetterOrRequirement { get; set; }

        /// <summary>
        /// Входящий документ - подлежащее с KND "1160080" или "1160081" и его состояние - отклонен,
        /// или исходящий документ - подлежащее с KND "1160080" или "1160081" и состоянние "Ошибка"
        /// </summary>
        public bool? IsRejectedLetterOrRequirement { get; set; }

        /// <summary>
        /// Документ готов к отправке
        /// </summary>
        public bool? IsReadyToSend { get; set; }

        /// <summary>
        /// Вложения
        /// </summary>
        public bool? IsAttachment { get; set; }

        /// <summary>
        /// В отправленном документе - контролировать присутствие подтверждения
        /// о доставке и подтверждения о приеме, а затем от ИФНС,
        /// <remarks>во входящем документе - контролировать присутствие гашения и
        /// потверждения о выгрузке, если его KND соответствует идентификаторам
        /// запросов о выгрузке</remarks>
        /// </summary>
        public bool? IsOutgoingConfirmation { get; set; }

        /// <summary>
        /// Фильтровать все сообщения (по умолчанию, отправленные и получанные)
        /// </summary>
        public bool? IsAllLetters { get; set; }

        /// <summary>
        /// Признак синхронизированности с бэкэндом (отношения документа с БД)
        /// </summary>
        public bool? IsSyncronized { get; set; }

        /// <summary>
        /// Коллекция кодов нормативно-справочной информации
        /// </summary>
        public string[] KndCollection { get; set; }

        /// <summary>
        /// Отчетные периоды
        /// </summary>
        public string[] PeriodCodes { get; set; }

        /// <summary>
        /// Комментарий
        /// </summary>
        public string Comment { get; set; }

        public string UserLogin { get; set; }

        /// <summary>
        /// Код ИФНС
        /// <remarks>ReceiverCode (e.g. 1111)</remarks>
        /// <remarks>sending, receiving</remarks>
        /// </summary>
        public string RegionCode { get; set; }

        /// <summary>
        /// Тип документа
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Идентификатор запроса о выгрузке, на который
        /// ссылается данное гашение.
        /// <remarks>действительно лишь для документов с KND, совпадающим с идентификаторами запросов о выгрузке</remarks>
        /// </summary>
        public string InitialDocumentIdentifier { get; set; }

        /// <summary>
        /// Версия документа
        /// </summary>
        public decimal? Version { get; set; }

        /// <summary>
        /// Номер корректировки
        /// </summary>
        public int? CorrectionNumber { get; set; }

        /// <summary>
        /// Год
        /// </summary>
        public int? Year { get; set; }

        /// <summary>
        /// Код ИФНС
        /// <remarks>налогоплательщика от которого получим или которому отправим документ</remarks>
        /// </summary>
        public string TaxCode { get; set; }

        /// <summary>
        /// КПП
        /// <remarks>налогоплательщика от которого получим или которому отправим документ</remarks>
        /// </summary>
        public string Kpp { get; set; }

        /// <summary>
        /// Параметр сортировки по дате создания
        /// </summary>
        public OrderBy? OrderByCreationDate { get; set; }

        /// <summary>
        /// Параметр сортировки по дате транспортного сообщения и дате создания
        /// </summary>
        public OrderBy? OrderBySendAndCreationDate { get; set; }

        /// <summary>
        /// Параметры для фильтрации объектов созданных до (следующий совпадающий за ним объект является ссылкой)
        /// или после (предыдущий котовый совпадает с текущим) относительно даты связанного объекта
        /// </summary>
        public IDictionary<Relation, DateTime> CreationDateRestrictions
        {
            // The getter never returns null: when the backing field is null it first stores a new
            // empty dictionary and returns that. Callers may add restrictions straight away
            // without a null check.
            get
            {
                // This is a struct, so a default instance starts with a null field. If the getter
                // runs on a copy, such as a value read from another property or passed by value,
                // the new dictionary is stored only in that copy. Keep the instance in a variable
                // before adding entries.
                if (_creationDateRestrictions.IsNull())
                    _creationDateRestrictions = new Dictionary<Relation, DateTime>();
                return _creationDateRestrictions;
            }
            // Assigning null is allowed and simply puts back the lazy state. The next read will
            // then create a fresh empty dictionary.
            set { _creationDateRestrictions = value; }
        }

        /// <summary>
        /// Параметры для фильтрации объектов по дате получения/отправки сообщений
        /// </summary>
        public IDictionary<Relation, DateTime> SentReceiveDateDateRestrictions
        {
            // This behaves the same as CreationDateRestrictions: it is created lazily and is never
            // null on read. It is keyed by Relation, so each relation holds at most one date.
            get
            {
                // Because of struct copy semantics, the dictionary created here persists only in
                // the instance the getter ran on.
                if (_sentReceiveDateDateRestrictions.IsNull())
                    _sentReceiveDateDateRestrictions = new Dictionary<Relation, DateTime>();
                return _sentReceiveDateDateRestrictions;
            }
            // Setting null resets the value, so the next read returns a new empty dictionary
            // rather than null.
            set { _sentReceiveDateDateRestrictions = value; }
        }

        /// <summary>
        /// Идентификаторы связанных соединений
        /// </summary>
        public List<string> RelatedConnectionsIdentifiers { get; set; }

        /// <summary>
        /// Состояние фильтруемого документа
        /// </summary>
        public DocumentAcceptState? AcceptState { get; set; }

        /// <summary>
        /// Направление трафика фильтруемых документов
        /// </summary>
        public Direction? Direction { get; set; }

        /// <summary>
        /// Сообщение, для объектов которого формируется данная выборка (то, чьи идентификаторы формируют entity.LearFilter)
        /// </summary>
        public IMessage RelatedWithMessage { get; set; }

        /// <summary>
        /// Документ, для которого формируется поиск (то, чьи идентификаторы формируют entity.LearFilter)
        /// </summary>
        public IDocument RelatedForDocument { get; set; }

        /// <summary>
        /// Идентификаторы документов, для которых нужно получить связанные
        /// </summary>
        public string[] RelatedForDocumentsIdentifiers { get; set; }

        /// <summary>
        /// Маршрут, к которому привязан объект
        /// </summary>
        public Guid? ByTaxRouteIdentifier { get; set; }

        /// <summary>
        /// Оригинальное имя документа
        /// </summary>
        public string OriginalName { get; set; }

        /// <summary>
        /// Маршруты на которые распространяется объект
        /// </summary>
        public Guid[] ByTaxRoutesIdentifiers { get; set; }

        /// <summary>
        /// Формат мессаджа
        /// </summary>
        public DocumentContentType[] OnlyTopDocContentTypes { get; set; }

        /// <summary>
        /// Тип документа
        /// </summary>
        public DocumentContentType[] DocumentContentTypes { get; set; }

        public DocumentContentType?  TopDocContentType { get; set; }

        /// <summary>
        /// Номер требования
        /// </summary>
        public string RequirementNumber { get; set; }

        /// <summary>
        /// Документ имеет подтверждение отправки
        /// </summary>
        public bool?  IsAnswered { get; set; }

        /// <summary>
        /// Список компаний, для которых требуется отобразить документы
        /// </summary>
        public string[] CompaniesIdentifiers { get; set; }

        /// <summary>
        /// Для данного свойства устанавливается список Kad подлежащих, для которых поискать текстовое поле Description
        /// вложения, содержащее данное значение, будет возвращено в виде свойства Description возвращаемой на
        /// выборку сущности данного запроса.
        /// Текст в этом свойстве должен быть в виде "kad; kad; kad"
        /// </summary>
        public string[] AttachmentsKndsForDescription { get; set; }

        // Private sectors
        private IDictionary<Relation, DateTime> _creationDateRestrictions;
        /// <summary>
        /// These backing fields are written by the property getters as well as by the setters.
        /// Copying the struct before the first read gives each copy its own dictionary, but copying
        /// after the first read shares one dictionary between the copies.
        /// </summary>
        private IDictionary<Relation, DateTime> _sentReceiveDateDateRestrictions;
        /// <summary>
        /// Возвращает пустую выборку - для исключения шагов выполнения запроса.
        /// Использовать при переборе записей в запросах/при переборе кроме этого
        /// для исключения одного шага. Например, в навигации по документам.
        /// </summary>
        public bool? ReturnEmpty { get; set; }
    }
}
