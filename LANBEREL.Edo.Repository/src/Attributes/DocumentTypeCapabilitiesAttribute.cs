using System;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.Repository.Attributes
{
    /// <summary>
    /// Помечает член перечисления набором возможностей типа документа.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class DocumentTypeCapabilitiesAttribute : Attribute
    {
        public DocumentTypeCapabilitiesAttribute(DocumentTypeCan capabilities)
        {
            Capabilities = capabilities;
        }

        /// <summary>
        /// Возможности типа документа.
        /// </summary>
        public DocumentTypeCan Capabilities { get; private set; }
    }
}
