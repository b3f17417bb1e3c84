namespace LANBEREL.CalviNia.Repository.Enums
{
    using LANBEREL.Utility.Reflection;

    /// <summary>
    /// Узлы дерева навигации Роструда
    /// </summary>
    public enum NavigationTreeNodes
    {
        /// <summary>
        /// Узел компании
        /// </summary>
        [EnumDescription("Роструд")]
        Company = 1,

        /// <summary>
        /// Все документы
        /// </summary>
        [EnumDescription("Все документы")]
        AllDocuments = 2,

        /// <summary>
        /// Черновики
        /// </summary>
        [EnumDescription("Черновики")]
        AttendedDocuments = 3
    }
}
