using System;
using System.Linq.Expressions;
using AutoMapper;

namespace LANBEREL.Repository.DAL
{
    /// <summary>
    /// Shorthands of the Entity Framework mappers' AutoMapper maps.
    /// </summary>
    public static class MappingExpressionExtensions
    {
        /// <summary>
        /// Members of the target that no member of the source matches are left as they are and
        /// are not reported as unmapped; members that match by name are still copied.
        /// </summary>
        public static IMappingExpression<TSource, TDestination> IgnoreAllNonExisting<TSource, TDestination>(
            this IMappingExpression<TSource, TDestination> expression)
        {
            return expression.ValidateMemberList(MemberList.None);
        }

        /// <summary>
        /// The member of the target is never written by the map.
        /// </summary>
        public static IMappingExpression<TSource, TDestination> Ignore<TSource, TDestination, TMember>(
            this IMappingExpression<TSource, TDestination> expression, Expression<Func<TDestination, TMember>> member)
        {
            return expression.ForMember(member, options => options.Ignore());
        }
    }
}
