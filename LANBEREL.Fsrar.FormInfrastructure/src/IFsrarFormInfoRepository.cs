/*
 * Extends the generic form info repository with two reporting-info lookups: one for forms
 * available for creation and one filtered by company taxpayer type.
 */
using System.Collections.Generic;
using LANBEREL.FormInfrastructure;
using LANBEREL.Repository.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Fsrar.FormInfrastructure
{
    public interface IFsrarFormInfoRepository :IFormInfoRepository<IFsrarFormInfo, IBaseReportingInfo>
    {
        IEnumerable<IBaseReportingInfo> GetAllInfosForCreating();

        IEnumerable<IBaseReportingInfo> GetInfosForCompany(TaxpayerTypeEnum companyTaxpayerType);
    }
}
