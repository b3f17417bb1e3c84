using System;
using System.Collections.Generic;

namespace LANBEREL.CalviNia.DAL.QueryObjects
{
    /// <summary>
    /// Connection filter; null or unset members impose no restriction.
    /// </summary>
    public struct CalviNiaConnectionQueryParam
    {
        #region Отбор по компаниям

        /// <summary>
        /// Идентификатор компании для которой есть подключения
        /// </summary>
        public Guid? CompanyIdentifier { get; set; }

        /// <summary>
        /// Набор идентификаторов компаний для которых есть подключения
        /// </summary>
        public List<Guid> CompanyIdentifiers { get; set; }

        /// <summary>
        /// Инн компаний
        /// </summary>
        public string CompanyInn { get; set; }
        #endregion

        #region Отбор по подключениям

        /// <summary>
        /// Кпп
        /// </summary>
        public string Kpp { get; set; }

        /// <summary>
        /// Запрос по идентификатору подключения
        /// </summary>
        public Guid? Identifier { get; set; }

        /// <summary>
        /// Идентификаторы подключений
        /// </summary>
        public List<Guid> Identifiers { get; set; }

        /// <summary>
        /// Доступно ли подключение
        /// </summary>
        public bool? IsAvailable { get; set; }

        /// <summary>
        /// Архивное ли подключение
        /// </summary>
        public bool? IsArchive { get; set; }
        #endregion
    }
}
