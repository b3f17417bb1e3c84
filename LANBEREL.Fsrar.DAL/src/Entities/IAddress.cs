using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Fsrar.DAL.Entities
{
    /// <summary>
    /// Address of an activity area: the base address fields only.
    /// </summary>
    public interface IAddress : IBaseAddress
    {
    }
}
