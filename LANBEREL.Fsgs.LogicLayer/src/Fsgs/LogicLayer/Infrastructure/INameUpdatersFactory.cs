
/*
 * Returns an UpdateNameFunction chosen from zero or more UpdatersFactoryParamInfo arguments.
 */
namespace LANBEREL.Fsgs.LogicLayer.Infrastructure
{
    public interface INameUpdatersFactory
    {
        UpdateNameFunction GetNameUpdater(params UpdatersFactoryParamInfo[] factoryParams);
    }
}
