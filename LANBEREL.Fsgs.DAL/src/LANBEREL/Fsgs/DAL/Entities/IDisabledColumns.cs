/*
 * Entity pairing one navigation tree node with one FsgsColumns value.
 */
using LANBEREL.Fsgs.Repository.Enums;

namespace LANBEREL.Fsgs.DAL.Entities
{
    public interface IDisabledColumns 
    {
        NavigationTreeNodes Node { get; set; }
        FsgsColumns Column { get; set; }
    }
}
