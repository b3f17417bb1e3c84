using LANBEREL.Repository.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Repository.DAL.Includes
{
    /// <summary>
    /// Загружает контент сущности, пока открыта единица работы; поток возвращается в начало
    /// </summary>
    public class IncludeContent<TEntity> : DecoratorInclude<TEntity>
        where TEntity : IContentEntity
    {
        protected override void Configurate()
        {
            _include.With(entity =>
            {
                var content = entity.Content;
                if (content != null && content.CanSeek)
                {
                    content.Position = 0;
                }
                return content;
            });
        }
    }
}
