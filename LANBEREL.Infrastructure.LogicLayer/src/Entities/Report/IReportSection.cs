namespace LANBEREL.Infrastructure.LogicLayer.Entities.Report
{
    using System.ComponentModel;

    /// <summary>
    /// Определяет раздел или подраздел отчета.
    /// </summary>
    public interface IReportSection : INotifyPropertyChanged
    {
        /// <summary>Идентификатор раздела</summary>
        ulong Code { get; set; }

        /// <summary>Строки раздела</summary>
        IReportRows Rows { get; set; }

        //NOTE: Помечает когда раздел был изменен.
        /// <summary>
        /// Значение, определяющее были ли изменения в данном разделе или в его подразделах
        /// </summary>
        bool HasChanges { get; }
    }
}
