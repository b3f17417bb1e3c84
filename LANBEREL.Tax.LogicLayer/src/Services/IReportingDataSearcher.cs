using System.Collections.Generic;
using System.IO;

namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Сервис одного алгоритма определения необходимых данных из документа для последующего внесения в отчетные формы.
    /// </summary>
    public interface IReportingDataSearcher
    {
        /// <summary>
        /// Reads reporting values from the content using one search algorithm.
        /// </summary>
        IEnumerable<IReportingDataInfo> GetReportingDataInfos(Stream documentContent);
    }
}
