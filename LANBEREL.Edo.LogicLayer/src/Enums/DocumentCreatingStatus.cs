/*
 * Outcome codes for document creation: Success 0, Cancel 1 and Continue 2.
 */
namespace LANBEREL.Edo.LogicLayer.Enums
{
    public enum DocumentCreatingStatus
    {
        Success = 0,
        Cancel = 1,

        Continue = 2
    }
}
