/*
 * Read access to form descriptions, either all of them or those matching a specification, and to
 * all reporting infos.
 */
using System.Collections.Generic;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.FormInfrastructure
{
    public interface IFormInfoRepository<TFormInfo, TReportingInfo> where TFormInfo : class
    {
        IEnumerable<TFormInfo> Query(ISpecification<TFormInfo> specification);
        IEnumerable<TFormInfo> GetAll();
        IEnumerable<TReportingInfo> GetAllReportingInfos();
    }
}
