using LANBEREL.Utility.Reflection;

namespace LANBEREL.Infrastructure.Interface.IntermodularInteraction.Enums
{
    /// <summary>
    /// Аргументы проверки возможности выполнения действия.
    /// Могут исользоваться эти аргументы, или другие, не имеет значения.
    /// </summary>
    public enum IntermodularInteractionRequestArgs
    {
        /// <summary>
        /// КНД документа 
        /// </summary>
        [EnumDescription("КНД документа")]
        DocumentKnd,

        /// <summary>
        /// Идентификатор компании
        /// </summary>
        [EnumDescription("Идентификатор компании")]
        CompanyIdentifierString
    }
}
