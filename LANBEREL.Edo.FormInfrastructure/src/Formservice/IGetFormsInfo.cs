/*
 * Source of form descriptions and reporting infos; the facade passes its listing and
 * content-detection calls through to it.
 */
using System.Collections.Generic;
using System.IO;
using LANBEREL.Edo.FormInfrastructure.Entities;

namespace LANBEREL.Edo.FormInfrastructure.Formservice
{
    public interface IGetFormsInfo
    {
        IEnumerable<IFormInfo> GetFormsInfo();
        IFormInfo GetFormsInfoByContent(Stream content);
        IEnumerable<IEdoReportingInfo> GetReportingInfos();
    }
}
