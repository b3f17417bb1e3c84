
/*
 * Returns a report name parser configured from zero or more ParcersFactoryParamInfo arguments.
 */
namespace LANBEREL.Fsgs.LogicLayer.Infrastructure
{
    public interface INameParcersFactory
    {
        IReportNameParser GetNameParcer(params ParcersFactoryParamInfo[] factoryParams);
    }
}
