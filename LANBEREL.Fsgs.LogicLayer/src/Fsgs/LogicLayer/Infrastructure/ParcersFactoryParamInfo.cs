using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.Repository.Infrastructure;

namespace LANBEREL.Fsgs.LogicLayer.Infrastructure
{
    /// <summary>
    /// Предоставляет информацию о параметре, необходимом для создания фабрики
    /// </summary>
    public class ParcersFactoryParamInfo : FactoryParamInfo<ParcersParamName>
    {
        /// <summary>
        /// Only passes the name and value on to the base class; the value's expected type depends
        /// on the name.
        /// </summary>
        public ParcersFactoryParamInfo(ParcersParamName name, object value)
            : base(name, value)
        {

        }
    }
}
