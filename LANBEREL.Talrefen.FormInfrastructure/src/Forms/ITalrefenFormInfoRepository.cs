using System.Collections.Generic;
using LANBEREL.FormInfrastructure;
using LANBEREL.Repository.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Talrefen.FormInfrastructure.Forms
{
    /// <summary>
    /// Repository of TALREFEN form schemas together with the reporting infos they reference.
    /// </summary>
    public interface ITalrefenFormInfoRepository : IFormInfoRepository<ITalrefenFormInfo, IBaseReportingInfo>
    {
        /// <summary>
        /// Получить перечень метаданных всех печатных форм.
        /// </summary>
        /// <returns></returns>
        IEnumerable<IBaseReportingInfo> GetAllInfosForCreating();

        /// <summary>
        /// Получить информацию обо всех формах, доступных с учётом типа плательщика
        /// </summary>
        /// <param name="companyTaxpayerType">Тип плательщика</param>
        /// <returns></returns>
        IEnumerable<IBaseReportingInfo> GetInfosForCompany(TaxpayerTypeEnum companyTaxpayerType);
    }
}
