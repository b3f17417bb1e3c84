using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    /// Активность внешней миграции
    /// </summary>
    public interface IExternalMigrationActivity : IActivity
    {
        /// <summary>
        /// Устанавливает параметры входа во внешнюю систему
        /// </summary>
        /// <param name="login">Логин</param>
        /// <param name="password">Пароль</param>
        void SetSbisParams(string login, string password);

        /// <summary>
        /// Устанавливает компанию, для которой выполняется миграция
        /// </summary>
        /// <param name="company">Компания</param>
        void SetCompany(ICompany company);
    }
}
