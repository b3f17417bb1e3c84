/*
 * Exposes the name of one schema listed in document attachment settings.
 */
namespace LANBEREL.Infrastructure.Interface.Attachments
{
    public interface IAttachShemaInfo
    {
        string Name { get; set; }
    }
}
