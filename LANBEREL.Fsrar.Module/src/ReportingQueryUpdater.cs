/*
 * Makes a reporting query also cover the Fsrar module, then hands back the same query object.
 */
using System;
using System.Linq;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Fsrar.Module
{
    class ReportingQueryUpdater : IReportingQueryUpdater
    {
        #region IReportingQueryUpdater Members

        public ReportingInformationQueryParam Update(ReportingInformationQueryParam query)
        {
            // The Contains check means repeated updates never add Fsrar to the list a second time.
            if (!query.ForModules.Contains(ModuleType.Fsrar)) query.ForModules.Add(ModuleType.Fsrar);
            return query;
        }

        #endregion
    }
}
