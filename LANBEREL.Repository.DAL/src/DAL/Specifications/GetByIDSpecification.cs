/*
 * Matches a TEntity whose Identifier equals the Guid given to the constructor; a null candidate
 * never matches, and Guid.Empty is compared like any other value.
 */
using System;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Repository.DAL.Specifications
{
    /// <summary>
    /// Спецификация сущности с заданным идентификатором
    /// </summary>
    public class GetByIDSpecification<TEntity> : CompositeSpecification<TEntity>
        where TEntity : IEntity
    {
        private readonly Guid _identifier;

        public GetByIDSpecification(Guid identifier)
        {
            _identifier = identifier;
        }

        public override bool IsSatisfiedBy(TEntity candidate)
        {
            return candidate != null && candidate.Identifier == _identifier;
        }
    }
}
