/*
 * Names the company and module chosen for a verification request; both are set once in the
 * constructor and have private setters.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;
namespace LANBEREL.Infrastructure.Interface.Events
{
    public class ModuleForVerifyRequestSelectedEventArg
    {
        public ModuleForVerifyRequestSelectedEventArg(ICompany company, ModuleType moduleType)
        {
            ReportingCompany = company;
            RequesrModule = moduleType;
        }

        public ICompany ReportingCompany { get; private set; }

        public ModuleType RequesrModule { get; private set; }
    }
}
