namespace LANBEREL.UnitOfWork.EntityFramework.Entity
{
    /// <summary>
    /// Marks the generated entity classes of the Entity Framework stores.
    /// </summary>
    public interface IStoreEntity
    {
    }
}
