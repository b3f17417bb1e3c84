/*
 * Content entity contract for attachments, adding only a settable Name.
 */
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Talrefen.DAL.Entities
{
    public interface IAttachment : IContentEntity
    {
        string Name { get; set; }
    }
}
