/*
 * Exposes the name of one view mode listed under an application mode.
 */
namespace LANBEREL.Infrastructure.Interface.Attachments
{
    public interface IAttachViewMode 
    {
        string Name { get; set; }
    }
}
