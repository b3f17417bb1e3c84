using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    /// Активность, выполняемая для компании
    /// </summary>
    public interface IForCompanyActivity : IActivity
    {
        /// <summary>
        /// Устанавливает компанию
        /// </summary>
        /// <param name="company">Компания</param>
        void ForCompany(ICompany company);
    }
}
