using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Edo.LogicLayer.Update
{
    /// <summary>
    /// Активность обновления, которую можно ограничить подключениями одной организации
    /// </summary>
    public interface IUpdateForCompanyActivity : IUpdateActivity
    {
        /// <summary>
        /// null - все подключения
        /// </summary>
        void ForCompany(ICompany company);
    }
}
