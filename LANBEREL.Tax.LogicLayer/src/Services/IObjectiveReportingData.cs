namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Информация, как определить группирующую форму и куда необходимо вставить поступившие данные.
    /// </summary>
    public interface IObjectiveReportingData
    {
        /// <summary>
        /// Уникальный идентификатор источника.
        /// </summary>
        short SourceID { get; }

        /// <summary>
        /// Путь, по которому необходимо вставить информацию в документ.
        /// </summary>
        string Path { get; }

        /// <summary>
        /// Группирующий путь (путь к форме, определенной в настройках с правилами выбора).
        /// </summary>
        string GroupBy { get; }
    }
}
