using System.Linq;
using LANBEREL.Fsgs.DAL.Entities;

namespace LANBEREL.Fsgs.LogicLayer.Infrastructure
{
    /// <summary>
    /// Предоставляет разборщики имен файлов xml отчетов
    /// </summary>
    public class NameParcersFactory : INameParcersFactory
    {
        private static readonly NameParcersFactory _instance = new NameParcersFactory();

        /// <summary>
        /// Единственный экземпляр фабрики
        /// </summary>
        public static NameParcersFactory Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Возвращает разборщик имени статистического отчета
        /// </summary>
        /// <returns>Разборщик, если по параметрам можно определить его тип, или null в противном случае</returns>
        public IReportNameParser GetNameParcer(params ParcersFactoryParamInfo[] factoryParams)
        {
            var connectionParam = factoryParams.Where(p => p.ParamName == ParcersParamName.Connection).FirstOrDefault();

            if (connectionParam == null || connectionParam.Value as IConnection == null)
                return null;

            return new ReportNameParser();
        }
    }
}
