/*
 * Exposes the name of one permitted attachment type.
 */
namespace LANBEREL.Infrastructure.Interface.Attachments
{
    public interface IAllowedType
    {
        string Name { get; set; }
    }
}
