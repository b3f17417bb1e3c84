namespace LANBEREL.Edo.LogicLayer.Filter
{
    /// <summary>
    /// Визуальное состояние окна фильтра представления
    /// </summary>
    public class FilterViewVisualState : IFilterViewVisualState
    {
        /// <summary>
        /// Values are stored as given; null or empty name and INN are accepted without checks.
        /// </summary>
        public FilterViewVisualState(string agentName, string inn)
        {
            AgentName = agentName;
            Inn = inn;
        }

        /// <summary>
        /// Имя контрагента
        /// </summary>
        public string AgentName { get; set; }

        /// <summary>
        /// ИНН контрагента
        /// </summary>
        public string Inn { get; set; }
    }
}
