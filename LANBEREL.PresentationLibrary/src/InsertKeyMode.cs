/*
 * Enumerates the modes for the Insert key: default, insert or overwrite.
 */
namespace LANBEREL.PresentationLibrary
{
    public enum InsertKeyMode
    {
        Default,
        Insert,
        Overwrite,
    }
}
