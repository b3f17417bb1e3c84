namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// One value to write into a report form at Path; GroupBy and GroupIdentifier decide which row
    /// or group it goes to.
    /// </summary>
    public interface IObjectiveReportingDataInfo
    {
        /// <summary>
        /// Путь в документе, куда необходимо ввести/обновить значения.
        /// </summary>
        string Path { get; }

        /// <summary>
        /// Значение в виде текста, которое необходимо ввести по указанному пути.
        /// </summary>
        string Value { get; }

        /// <summary>
        /// Группирующий путь.
        /// </summary>
        string GroupBy { get; }

        /// <summary>
        /// Идентификатор группы, в которую входят форма и группы. Для групп, которые содержатся в форме есть отношения Parent->Child.
        /// </summary>
        string GroupIdentifier { get; }
    }
}
