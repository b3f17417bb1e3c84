/*
 * Declares a lookup that returns, for a given company, the reporting infos offered for creating
 * forms.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Forms;

namespace LANBEREL.Pfr.Module
{
    public interface IPfrCompanyFormsRepository
    {
        IEnumerable<IPfrReportingInfo> GetInfosForCreatingByCompany(ICompany company);
    }
}
