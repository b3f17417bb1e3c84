using LANBEREL.Utility.Reflection;


namespace LANBEREL.Fsrar.LogicLayer.Enums
{
    /// <summary>
    /// Тип счетчика.
    /// </summary>
    public enum CounterType
    {
        /// <summary>
        /// Грязные документы.
        /// </summary>
        [StringValue(@"Грязные документы")]
        Dirty,
        /// <summary>
        /// Документы в остатках (выгруженные).
        /// </summary>
        [StringValue(@"Документы в остатках")]
        Unloaded
    }
}
