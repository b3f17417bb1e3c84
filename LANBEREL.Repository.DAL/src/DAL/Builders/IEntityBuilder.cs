namespace LANBEREL.Repository.DAL.Builders
{
    /// <summary>
    /// Каркас билдера для сущностей
    /// </summary>
    /// <typeparam name="TEntity">The type of the entity.</typeparam>
    public interface IEntityBuilder<TEntity>
        where TEntity : class
    {
        /// <summary>
        /// Заканчивает конструирование нужной сущности
        /// </summary>
        /// <returns>новая сущность</returns>
        TEntity Done();
    }    
}
