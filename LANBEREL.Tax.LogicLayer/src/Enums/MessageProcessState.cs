/*
 * Two message processing outcomes, numbered from 1 so the default 0 names neither.
 */
namespace LANBEREL.Tax.LogicLayer.Enums
{
    public enum MessageProcessState
    {
        Success = 1,
        Duplicate = 2
    }
}
