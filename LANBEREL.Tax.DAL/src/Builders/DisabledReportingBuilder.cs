using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Tax.DAL.Builders {
	/// <summary>
	/// Builds a disabled-report setting for one company.
	/// </summary>
	public class DisabledReportingBuilder : BaseEntityBuilder<IDisabledReporting>, IDisabledReportingBuilder
	{
		public DisabledReportingBuilder(IDisabledReporting setting) : base(setting) { }
        
        /// <summary>
        /// Устанавливает компанию к которой будет привязано отключенное копирование
        /// </summary>
        /// <param name="company">компания к которой будет привязано отключенное копирование</param>
        /// <returns>DisabledReportingBuilder</returns>
        public IDisabledReportingBuilder SetCompany(ICompany company)
        {
            // Only the identifier is stored; company must not be null.
            _entity.CompanyIdentifier = company.Identifier;
            return this;
        }
	}
}
