/*
 * Schema name taken from an xs:include element; IncludeSchemaInfo returns the raw location.
 */
namespace LANBEREL.FormInfrastructure
{
    public interface IIncludeSchemaInfo
    {
        string SchemaName { get; }
    }
}
