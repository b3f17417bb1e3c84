namespace LANBEREL.Talrefen.Repository.Enums
{
    using LANBEREL.Utility.Reflection;

    /// <summary>
    /// Represents navigation tree nodes 
    /// </summary>
    public enum NavigationTreeNodes
    {
        /// <summary>
        /// Defines an unspecified type of node
        /// </summary>
        [EnumDescription("РПН")]
        None = 1,

        /// <summary>
        /// Map for dirty node with counter
        /// </summary>
        [StringValue("Черновики", 0)]
        [EnumDescription("Черновики")]
        DirtyNode = 2,

        /// <summary>
        /// All node for Talrefen
        /// </summary>
        [EnumDescription("РПН")]
        AllNodes = 3
    }
}
