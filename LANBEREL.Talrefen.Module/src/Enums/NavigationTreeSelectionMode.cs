namespace LANBEREL.Talrefen.Module.Enums
{
    /// <summary>
    /// Represent tree node selection modes 
    /// </summary>
    internal enum NavigationTreeSelectionMode
    {
        /// <summary>
        /// just select node
        /// </summary>
        Select = 1,

        /// <summary>
        /// update view counters after action
        /// </summary>
        Update = 2
    }
}
