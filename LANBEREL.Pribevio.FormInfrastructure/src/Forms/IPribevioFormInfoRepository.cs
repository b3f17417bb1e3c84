using System.Collections.Generic;
using LANBEREL.FormInfrastructure;
using LANBEREL.Repository.Entities;

namespace LANBEREL.Pribevio.FormInfrastructure.Forms
{
    /// <summary>
    /// Репозиторий форм ФСС и их видов отчетности.
    /// </summary>
    public interface IPribevioFormInfoRepository : IFormInfoRepository<IPribevioFormInfo, IPribevioReportingInfo>
    {
        /// <summary>
        /// Виды отчетности, по которым можно создавать отчеты
        /// </summary>
        IEnumerable<IReportingInfo> GetAllInfosForCreating();
    }
}
