/*
 * Plain data holder pairing a report identifier string with the Guid of the company for which that
 * report is switched off; it has no logic.
 */
using System;

using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Pfr.DAL.Entities
{
    /// <summary>
    /// Объект, описывающий экземпляр отключенной отчетности
    /// для заданной организации
    /// </summary>
    internal class DisabledReportingEntity:IDisabledReporting
    {
        #region ctor
        public DisabledReportingEntity() { }
        #endregion

        #region IDisabledReporting Members

        public string ReportIdentifier { get; set; }

        public Guid CompanyIdentifier { get; set; }
        
        #endregion
    }
}
