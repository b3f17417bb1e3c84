/*
 * Names of extra parameters that can accompany a document flow.
 */
namespace LANBEREL.Pfr.DAL.DocFlow.Enums
{
  public enum AdditionalDocFlowParams
  {
    PFRLetterKind,
    PFRDepartment,
    TargetCErtificatesThumbprints,
    MainKPP,
  }
}
