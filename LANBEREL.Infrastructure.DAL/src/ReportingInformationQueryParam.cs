using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.DAL
{
    /// <summary>
    /// Структура для передачи параметров в IReportingInformationDao
    /// </summary>
    public struct ReportingInformationQueryParam
    {
        /// <summary>
        /// НЕ выполнять запрос к БД
        /// </summary>
        public bool? NoExecuteQuery { get; set; }
        /// <summary>
        /// Пропущенное количество
        /// </summary>
        public int? SkipCount { get; set; }
        /// <summary>
        /// Текущее количество
        /// </summary>
        public int? TakeCount { get; set; }
        /// <summary>
        /// Сортировать по дате создания
        /// </summary>
        public OrderBy? OrderByCreationDate { get; set; }

        /// <summary>
        /// Список разрешенных статусов
        /// </summary>
        private List<StatementStatus> _statuses;

        /// <summary>
        /// Cписок разрешенных статусов
        /// </summary>
        public List<StatementStatus> Statuses
        {
            // This is a struct, so the list created lazily here is stored only in the copy being
            // read. Read it from a copy, such as one passed by value, and items added there are
            // not seen by the original unless the list was assigned first.
            get
            {
                // An unset list reads as empty instead of null, so callers can add statuses
                // without a null check.
                if (_statuses.IsNull()) { _statuses = new List<StatementStatus>(); }
                return _statuses;
            }
            set { _statuses = value; }
        }

        /// <summary>
        /// Присылающие компании
        /// </summary>
        public List<ICompany> ForCompanies { get; set; }


        /// <summary>
        /// Внутренний список модулей
        /// </summary>
        private List<ModuleType> _modules;

        /// <summary>
        /// Список включенных модулей
        /// </summary>
        public List<ModuleType> ForModules
        {
            // Same lazy rule as Statuses. An empty list still comes back when nothing was set, so
            // code reading this field cannot tell "not set" from "set to empty".
            get
            {
                if (_modules.IsNull()) { _modules = new List<ModuleType>(); }
                return _modules;
            }
            set { _modules = value; }
        }

        /// <summary>
        /// Если не NULL, то Даты создания документов должны быть больше или равны этой дате
        /// </summary>
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// Если не NULL, то Даты создания документов должны быть меньше или равны этой дате
        /// </summary>
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Год создания документа
        /// </summary>
        public int? Year { get; set; }

        /// <summary>
        /// Просмотрено
        /// </summary>
        public bool? Viewed { get; set; }

        /// <summary>
        /// Основание для включения данных (PfrCategory)
        /// </summary>
        public int? PfrCategory { get; set; }

        /// <summary>
        /// Входящий
        /// </summary>
        public bool? IsIncoming { get; set; }

        /// <summary>
        /// Входящие рассылки
        /// </summary>
        public bool? IsIncomingMailings { get; set; }

        /// <summary>
        /// Входящие письма
        /// </summary>
        public bool? IsIncomingLetters { get; set; }

        ///<summary>
        /// Показывать "грязные" записи
        ///</summary>
        public bool? IsShowDirty { get; set; }

        /// <summary>
        /// Показывать рассылки
        /// </summary>
        public bool? IsShowMaling { get; set; }

        /// <summary>
        /// Ответ по жалобе
        /// </summary>
        public bool? IsComplaintAnswer { get; set; }

        /// <summary>
        /// Извещение
        /// </summary>
        public bool? IsNotice { get; set; }

        /// <summary>
        /// Текст переписки
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Типы (список или пустой)
        /// </summary>
        private IDictionary<ModuleType, List<int>> _types;

        /// <summary>
        /// Типы (список или пустой)
        /// </summary>
        public IDictionary<ModuleType, List<int>> Types
        {
            // Keyed by module, with a list of type codes per module. It is created empty on first
            // read and, being inside a struct, it stays only in the copy that was read.
            get
            {
                // Each list inside the dictionary is not created here, so a key added by a caller
                // must come with its own list.
                if (_types.IsNull()) { _types = new Dictionary<ModuleType, List<int>>(); }
                return _types;
            }
            set { _types = value; }
        }

        /// <summary>
        /// Идентификатор 
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Идентификаторы
        /// </summary>
        public string[] Identifiers { get; set; }

        /// <summary>
        /// Комментарий
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Код региона
        /// </summary>
        public string RegionCode { get; set; }

        /// <summary>
        /// Код отделения ПФР
        /// </summary>
        public string DepartmentCode { get; set; }

        /// <summary>
        /// Код региона ПФР
        /// </summary>
        public string PfrRegionCode { get; set; }

        /// <summary>
        /// Отчетный период
        /// </summary>
        public IReportingPeriod ReportingPeriod { get; set; }

        /// <summary>
        /// Внутренний список исключенных типов
        /// </summary>
        private IDictionary<ModuleType, List<int>> _excludedTypes;

        /// <summary>
        /// Исключенные типы (список или пустой)
        /// </summary>
        public IDictionary<ModuleType, List<int>> ExcludedTypes
        {
            // Same layout as Types, but these type codes are the ones to exclude. It is created
            // empty on the first read of this copy, so reading it never gives null.
            get
            {
                // Reading this property writes the field, so in a struct held in a readonly field
                // or passed by value the new dictionary can be lost after the call.
                if (_excludedTypes.IsNull()) { _excludedTypes = new Dictionary<ModuleType, List<int>>(); }

                return _excludedTypes;
            }
            set { _excludedTypes = value; }
        }

        /// <summary>
        /// Login текущего пользователя
        /// </summary>
        public string UserLogin { get; set; }

        /// <summary>
        /// Номер заявки, когда идентификатор не известен
        /// </summary>
        public string RequirementNumber { get; set; }

        /// <summary>
        /// Исключенные основания для включения данных (PfrCategory)
        /// </summary>
        public IEnumerable<int> ExcludedPfrCategories { get; set; }

        /// <summary>
        /// Показывать данные только из архива или из не архива
        /// </summary>
        public bool? ShowArchived { get; set; }

        /// <summary>
        /// Collection of the workers identifiers
        /// </summary>
        public IEnumerable<string> WorkersIdentifiers { get; set; }
    }
}
