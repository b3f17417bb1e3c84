using LANBEREL.Utility.Specifications;

namespace LANBEREL.Repository.DAL.Specifications
{
    /// <summary>
    /// Спецификация, которой удовлетворяет любая сущность
    /// </summary>
    public class GetAllSpecification<TEntity> : CompositeSpecification<TEntity>
    {
        public override bool IsSatisfiedBy(TEntity candidate)
        {
            return true;
        }
    }
}
