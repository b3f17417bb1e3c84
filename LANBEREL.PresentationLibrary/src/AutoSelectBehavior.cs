/*
 * Enumerates when a control's content gets selected automatically: never or on focus.
 */
namespace LANBEREL.PresentationLibrary
{
    public enum AutoSelectBehavior
    {
        Never,
        OnFocus,
    }
}
