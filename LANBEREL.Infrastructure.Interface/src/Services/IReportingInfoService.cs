/*
 * Returns reporting form information with dates, as INextReportingInfo items for one module.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.Enums;


namespace LANBEREL.Infrastructure.Interface.Services
{
    public interface IReportingInfoService
    {
        IEnumerable<INextReportingInfo> GetReportingInfosWithDates(ModuleType module);
    }
}
