using System;

namespace LANBEREL.Infrastructure.DAL.Enums
{
    /// <summary>
    /// Флаги состояния организации.
    /// </summary>
    [Flags]
    public enum CompanyFlags : long
    {
        /// <summary>
        /// Архивная.
        /// </summary>
        IsArchive = 1 << 0,

        /// <summary>
        /// Представитель.
        /// </summary>
        IsRepresentative = 1 << 1,

        /// <summary>
        /// Является представляемой (имеет представителя).
        /// </summary>
        IsRepresented = 1 << 2,

        /// <summary>
        /// По этой компании возможен анализ (по старым нормативам) документов в http://reportr.sbis.ru/
        /// </summary>
        AnalysisAvaible = 1 << 3
    }
}
