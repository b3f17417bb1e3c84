namespace LANBEREL.WpfFormEngine.FormBuild.ParamsSetter
{
    /// <summary>
    /// Обозначает реквизит, к которому можно
    /// установить значения.
    /// </summary>
    /// <remarks>
    /// Является базовым интерфейсом.
    /// </remarks>
    internal interface IBaseRequisiteInfo
    {
        /// <summary>
        /// Наименование цели (Привязанного к реквизиту элемента формы).
        /// </summary>
        string TargetName { get; }
        /// <summary>
        /// Mode used when the requisite value is set.
        /// </summary>
        RequisiteMode SetMode { get;  }
    }
}
