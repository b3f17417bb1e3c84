/*
 * Filter view state kept as two editable strings: agent name and INN.
 */
namespace LANBEREL.Edo.LogicLayer.Filter
{
    public interface IFilterViewVisualState
    {
        string AgentName { get; set; }
        string Inn { get; set; }
    }
}
