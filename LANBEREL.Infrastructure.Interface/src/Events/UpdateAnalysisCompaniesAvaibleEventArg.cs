/*
 * Carries the companies available for analysis and a work mode; the parameterless constructor
 * leaves both null.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class UpdateAnalysisCompaniesAvaibleEventArg
    {
        public UpdateAnalysisCompaniesAvaibleEventArg()
        {
        }

        public UpdateAnalysisCompaniesAvaibleEventArg(IList<ICompany> companies, WorkMode workMode)
        {
            Companies = companies;
            WorkMode = workMode;
        }

        public IList<ICompany> Companies { get; private set; }

        /// <summary>
        /// Nullable, so null shows that the parameterless constructor was used and no mode was
        /// given.
        /// </summary>
        public WorkMode? WorkMode { get; private set; }
    }
}
