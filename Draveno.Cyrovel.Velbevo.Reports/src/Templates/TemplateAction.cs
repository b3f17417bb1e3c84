/*
 * Outcomes reported for template operations, numbered from zero by default.
 */
namespace Draveno.Cyrovel.Velbevo.Reports.Templates
{
    public enum TemplateAction
    {
        Found,
        Loaded,
        AlreadyExists,
        Added,
        Replaced,
        Removed
    }
}
