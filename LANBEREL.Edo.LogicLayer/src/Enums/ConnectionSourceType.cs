/*
 * Source kinds for a connection; FilterView, with value 0, is the only member.
 */
namespace LANBEREL.Edo.LogicLayer.Enums
{
    public enum ConnectionSourceType
    {
        FilterView = 0,
    }
}
