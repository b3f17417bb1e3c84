using System.Linq;
using LANBEREL.Fsgs.DAL.Entities;


namespace LANBEREL.Fsgs.LogicLayer.Infrastructure
{
    /// <summary>
    /// Предоставляет средства обновления имени файла xml отчета
    /// </summary>
    public class NameUpdatersFactory : INameUpdatersFactory
    {      
        /// <summary>
        /// Возвращает обработчик имен для статистического отчета
        /// </summary>
        /// <param name="factoryParams">Параметры обработчика имён, необходимые для корректной работы обработчика</param> 
        /// <returns>Обработчик имен, если сочетание параметров позволяет определить тип обработчика, или null в противном случае</returns>
        public UpdateNameFunction GetNameUpdater(params UpdatersFactoryParamInfo[] factoryParams)
        {
            // Only the first Connection parameter is used. The others are ignored.
            var connectionParam = factoryParams.Where(p => p.ParamName == UpdatersParamName.Connection).FirstOrDefault();

            if (connectionParam == null || connectionParam.Value == null)
                return null;

            // There is one updater for every IConnection. Without a connection, or with a value of
            // another type, no updater can be chosen and the result is null.
            if (connectionParam.Value as IConnection == null)
                return null;

            return ReportNameUpdaters.UpdateStatisticalReportName;
        }
    }
}
