using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Infrastructure.DAL
{
    /// <summary>
    /// Конструктор компании
    /// </summary>
    public class CompanyBuilder : BaseEntityBuilder<ICompany>, ICompanyBuilder
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="company"></param>
        public CompanyBuilder(ICompany company): base(company)
        {
            // A new company always starts with an empty codes object, so readers do not get null
            // codes before any are set.
            _entity.Codes = new Entities.Company.CodesCompany();
            // Sync starts disabled with state None; something else has to turn it on explicitly
            // after the company is built.
            _entity.IsAllowSync = false;
            _entity.SyncState = SyncStates.None;
        }
        
        /// <summary>
        /// Передает компании полное имя
        /// </summary>
        /// <param name="companyFullName"></param>
        /// <returns></returns>
        public IEntityBuilder<ICompany> SetFullName(string companyFullName)
        {
            _entity.CompanyFullName = companyFullName;
            return this;
        }

        /// <summary>
        /// Передает компании минимально необходимое
        /// </summary>
        /// <param name="innString"></param>
        /// <param name="ogrnString"></param>
        /// <returns></returns>
        public ICompanyBuilder SetRequiredParams(string innString, string ogrnString)
        {
            // Sets INN and OGRN as plain strings, without checking format or length. It returns
            // ICompanyBuilder rather than the base builder, so more company-specific calls can
            // follow in the chain.
            _entity.InnString = innString;
            _entity.OgrnString = ogrnString;
            return this;
        }

        /// <summary>
        /// Пустой метод
        /// </summary>
        /// <returns></returns>
        public IEntityBuilder<ICompany> Empty()
        {
            // Returns the builder unchanged, for callers that need a builder step but have nothing
            // to set.
            return this;
        }
    }
}
