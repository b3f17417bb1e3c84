/*
 * Declares one operation that turns off synchronization for a company.
 */
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Services
{
    public interface IDisableSync
    {
        void DisableSync(ICompany company);
    }
}
