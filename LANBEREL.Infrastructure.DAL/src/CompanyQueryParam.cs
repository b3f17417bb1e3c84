using System;

namespace LANBEREL.Infrastructure.DAL
{
    /// <summary>
    /// Параметры по которым формируется запрос в БД
    /// </summary>
    public class CompanyQueryParam
    {
        /// <summary>
        /// Идентификаторы
        /// </summary>
        public Guid[] Identifiers { get; set; }

        /// <summary>
        /// Инн
        /// </summary>
        public string Inn { get; set; }

        /// <summary>
        /// Идентификатор представителя
        /// </summary>
        public string RepresentativeIdentifier { get; set; }

        /// <summary>
        /// Архивный
        /// </summary>
        public bool? IsArchive { get; set; }

        /// <summary>
        /// Доступен для подстановки
        /// </summary>
        public bool? IsAvailable { get; set; }

        /// <summary>
        /// Представитель
        /// </summary>
        public bool? IsRepresentative { get; set; }

        /// <summary>
        /// Доступен для анализа
        /// </summary>
        public bool? IsAnalysisAvaible { get; set; }

        /// <summary>
        /// Представляем
        /// </summary>
        public bool? IsRepresented { get; set; }

        /// <summary>
        /// Идентификатор синхронизируемого объекта
        /// </summary>
        public string SyncIdentifier { get; set; }
    }
}
