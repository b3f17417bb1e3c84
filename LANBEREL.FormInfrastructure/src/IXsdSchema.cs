/*
 * Parsed view of one XSD file as XsdRepository builds it: its namespaces, its import and include
 * references, its type, group and first-level element nodes, and the alias-to-namespace links used
 * when resolving names.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace LANBEREL.FormInfrastructure
{
    public interface IXsdSchema
    {
        /// <summary>
        /// Признак отностися к схеме формы
        /// </summary>
        bool IsMain { get; }
        /// <summary>
        /// Set by XsdRepository after construction: IsInclude for schemas reached through includes,
        /// IsImport for those named by the main schema's imports.
        /// </summary>
        bool IsInclude { get; set; }
        bool IsImport { get; set; }
        string DefaultNamespaceName { get; }
        string TargetNamespaceName { get; }
        IEnumerable<IImportSchemaInfo> ImportSchemaElements { get; }
        IEnumerable<IIncludeSchemaInfo> IncludedSchemasElements { get; }
        XElement[] TypesElements { get; }
        XElement[] GroupsElements { get; }
        XElement[] FirstLevelElements { get; }
        IEnumerable<XsdSchema.AliasToNamespaceLink> AliasToNamespaceLinks { get; }
        string NamespaceAliasInParent { get; }
    }
}
