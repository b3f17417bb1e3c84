/*
 * Parameter kinds a name parser factory accepts; Connection is the only member.
 */
namespace LANBEREL.Fsgs.LogicLayer.Infrastructure
{
    public enum ParcersParamName
    {
        Connection
    }
}
