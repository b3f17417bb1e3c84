using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Интерфейс для выбора компании
    /// </summary>
    public interface ICompanySelector
    {
        #region Public methods

        /// <summary>
        /// Выбрать компанию
        /// </summary>
        /// <param name="company">Компания, которую необходимо выбрать</param>
        void SelectCompany(ICompany company);

        #endregion
    }
}
