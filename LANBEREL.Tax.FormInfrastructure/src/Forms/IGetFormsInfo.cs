/*
 * Returns the form descriptions and the tax reporting entries; the form schemas facade extends
 * this interface.
 */
using System.Collections.Generic;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;

namespace LANBEREL.Tax.FormInfrastructure.Forms
{
    public interface IGetFormsInfo
    {
        IEnumerable<IFormInfo> GetFormsInfo();
        IEnumerable<ITaxReportingInfo> GetReportingInfos();
    }
}
