namespace LANBEREL.Pribevio.ControlRelationships.Checks
{
  internal partial class Pribevio4_08_Checks : AbstractDocumentCheck
  {
    /// <summary>
    /// Default constructor.
    /// </summary>
    public Pribevio4_08_Checks() {
    }
  }
}
