/*
 * Schema name taken from an xs:import element; ImportSchemaInfo strips its folder path.
 */
namespace LANBEREL.FormInfrastructure
{
    public interface IImportSchemaInfo
    {
        string SchemaName { get; }
    }
}
