using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Entities.ReportingNavigation
{
    /// <summary>
    /// Интерфейс объекта-фильтра
    /// для получения информации из БД
    /// методами IReportingInformationNavigation.
    /// </summary>
    public interface IReportingFilter
    {
        #region Public properties

        /// <summary>
        /// Организации.
        /// </summary>
        List<ICompany> Companies { get; set; }

        /// <summary>
        /// Тип целевого модуля.
        /// </summary>
        Nullable<ModuleType> Module { get; set; }

        /// <summary>
        /// Статусы.
        /// </summary>
        List<StatementStatus> States { get; set; }

        /// <summary>
        /// Идентификатор документа.
        /// </summary>
        string DocumentIdentifier { get; set; }

        /// <summary>
        /// Просмотренные.
        /// </summary>
        Nullable<Boolean> Viewed { get; set; }

        /// <summary>
        /// Входящие письма/ответы на сверки.
        /// </summary>
        Nullable<Boolean> IsInComingLetters { get; set; }

        /// <summary>
        /// Входящие рассылки/уведомления
        /// </summary>
        Nullable<Boolean> IsInComingMalings { get; set; }

        /// <summary>
        /// Состояние архивирования
        /// </summary>
        Nullable<Boolean> ShowArchived { get; set; }

        /// <summary>
        /// Ответ на входящее
        /// </summary>
        Nullable<Boolean> IsComplaintAnswer { get; set; }

        /// <summary>
        /// Извещение
        /// </summary>
        Nullable<Boolean> IsNotice { get; set; }
        #endregion
    }
}
