using LANBEREL.Utility.Reflection;

namespace LANBEREL.Infrastructure.Interface.IntermodularInteraction.Enums
{
    /// <summary>
    /// Виды объектов, над которыми выполняется межмодульное взаимодействие.
    /// </summary>
    public enum IntermodularObjectTypes
    {
        /// <summary>
        /// Документ
        /// </summary>
        [EnumDescription("Документ")]
        Document
    }
}
