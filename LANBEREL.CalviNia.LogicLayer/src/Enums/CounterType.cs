/*
 * Counter kinds; each value gets one entry in a company's cached counters.
 */
namespace LANBEREL.CalviNia.LogicLayer.Enums
{
    public enum CounterType
    {
        Dirty,
        Unloaded
    }
}
