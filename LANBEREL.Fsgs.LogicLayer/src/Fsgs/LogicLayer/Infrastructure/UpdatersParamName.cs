/*
 * Parameter kinds a name updater factory accepts; Connection is the only member.
 */
namespace LANBEREL.Fsgs.LogicLayer.Infrastructure
{
    public enum UpdatersParamName
    {
        Connection
    }
}
