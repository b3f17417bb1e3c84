/*
 * Declares how to pick the 2-NDFL importer for a given format version string.
 */
namespace LANBEREL.OrgStructure.LogicLayer.Activities
{
   public interface IWorkersFrom2NdflImporterFactory
   {
      IWorkersFrom2NdflImporter GetImporter(string version);
   }
}
