using System;
using System.Collections.Generic;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Edo.DAL.Enums;

namespace LANBEREL.Edo.DAL.QueryObjects
{
    /// <summary>
    /// Параметры запроса контрагента из БД
    /// </summary>
    public struct EdoContractorQueryParam
    {
        /// <summary>
        /// Для абонента, чей Идентификатор указан
        /// </summary>
        public string AbonentIdentifier { get; set; }

        /// <summary>
        /// Удалённый абонент
        /// </summary>
        public bool? IsArchived { get; set; }

        /// <summary>
        /// Указывает, есть ли у абонента маршрут к определенному абоненту
        /// </summary>
        public Guid? WithRouteToConnectionIdentifier { get; set; }

        /// <summary>
        /// ИНН
        /// </summary>
        public string Inn { get; set; }

        /// <summary>
        /// Наименование организации или ФИО физического лица
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// EMail контрагента
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Сколько записей пропустить
        /// </summary>
        public int? SkipCount { get; set; }

        /// <summary>
        /// Сколько записей получить
        /// </summary>
        public int? TakeCount { get; set; }

        /// <summary>
        /// Сортировать по наименованию
        /// </summary>
        public OrderBy? OrderByName { get; set; }

        /// <summary>
        /// Контрагента группы
        /// </summary>
        public IContractorGroup ForGroup { get; set; }

        /// <summary>
        /// Исключая контрагента с данным идентификатором
        /// </summary>
        public string WithoutIdentifier { get; set; }

        /// <summary>
        /// Содержащие заданные параметры
        /// </summary>
        public IDictionary<UniqueParameters, string> ConsistParameters { get; set; }

        /// <summary>
        /// Импортер
        /// </summary>
        public bool? IsImporter { get; set; }

        /// <summary>
        /// Поставщик
        /// </summary>
        public bool? IsProvider { get; set; }

        /// <summary>
        /// Идентификатор
        /// </summary>
        public Guid? Identifier { get; set; }
    }
}
