using System;
using System.Linq;
using LANBEREL.OrgStructure.DAL.Builders;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.ImplementationDemo.EntityDataModel;
using LANBEREL.OrgStructure.DAL.Repositories;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.OrgStructure.DAL.ImplementationDemo.Repositories
{
    #region PostRepository

    /// <summary>
    /// Репозиторий Должностей.
    /// </summary>
    internal class PostRepository : BaseEFQObjRepository<IPost, OS_Post, IPostBuilder,
            OrgStructureDBEntities, PostQueryParam>, IPostRepository
    {
        #region constructor/destructor

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="mapperGenerator">
        /// Делегат, принимающий на вход исходный контекст ООП объекта и отдающий на выходе Маппер Бизнес-Сущности
        /// для текущего репозитория.
        /// <remarks>
        /// Для ленивой генерации используется делегат, чтобы дать возможность настраивать мапперы с использованием
        /// уже существующих объектов. Например, из DAL Репозитория.
        /// </remarks>
        /// </param>
        public PostRepository(Func<OrgStructureDBEntities, IRepositoryMapper<IPost, OS_Post>> mapperGenerator)
            : base(mapperGenerator)
        {
        }

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="mapperGenerator">
        /// Делегат, принимающий на вход исходный контекст ООП объекта и отдающий на выходе Маппер Бизнес-Сущности
        /// для текущего репозитория.
        /// <remarks>
        /// Для ленивой генерации используется делегат, чтобы дать возможность настраивать мапперы с использованием
        /// уже существующих объектов. Например, из DAL Репозитория.
        /// </remarks>
        /// </param>
        /// <param name="context">Контекст.</param>
        public PostRepository(Func<OrgStructureDBEntities, IRepositoryMapper<IPost, OS_Post>> mapperGenerator,
            OrgStructureDBEntities context) : base(mapperGenerator, context)
        {
        }

        #endregion


        #region overrides of BaseEFRepository<...>

        /// <summary>
        /// <see cref="BaseEFRepository{TBusinessEntity,TDataEntity,TBuilder,TContext}.Remove"/>.
        /// </summary>
        protected override void AdditionalActionsWhenDeleting(IPost entity)
        {
        }

        /// <summary>
        /// <see cref="BaseEFRepository{TBusinessEntity,TDataEntity,TBuilder,TContext}.GetBuilder"/>.
        /// </summary>
        protected override IPostBuilder GetBuilder(IPost entity)
        {
            return new PostBuilder(entity);
        }

        /// <summary>
        /// <see cref="BaseEFRepository{TBusinessEntity,TDataEntity,TBuilder,TContext}.GetNewBusinessEntity"/>.
        /// </summary>
        protected override IPost GetNewBusinessEntity()
        {
            return new PostEntity();
        }

        #endregion

        #region overrides of BaseEQObjRepository<IPost,OS_Post,IPostBuilder,OrgStructureDBEntities,PostQueryParam>

        /// <summary>
        /// <see cref="BaseEQObjRepository{TBusinessEntity,TDataEntity,TBuilder,TContext,TQueryParams}.ExecuteQuery"/>.
        /// </summary>
        protected override IQueryable<OS_Post> ExecuteQuery(OrgStructureDBEntities context, PostQueryParam query)
        {
            // Filters are combined with AND; parameters left unset add no condition.
            var queryable = context.OS_Post.AsQueryable();

            if (query.ForCompany.IsNotNull())
            {
                // The identifier is turned into a string outside the predicate so the provider can
                // translate the comparison with the string column.
                string identifier = query.ForCompany.Identifier.ToString();

                queryable = queryable.Where(p => p.Company.Identifier == identifier);
            }

            // A title that is blank or only whitespace is ignored; any other title must match
            // exactly.
            if (!query.PostTitle.IsNullEmptyOrWhiteSpace())
                queryable = queryable.Where(p => p.PostTitle == query.PostTitle);

            // Only null or empty skips this filter; a whitespace identifier is still compared.
            if (!string.IsNullOrEmpty(query.Identifier))
            {
                queryable = queryable.Where(p => p.Identifier == query.Identifier);
            }

            // Skip is applied only when it is above zero; rows are then ordered by identifier so
            // the provider can page them.
            var dataEntityQueryObj = 
                query.SkipCount.HasValue && query.SkipCount.Value > 0 ? queryable.OrderBy(p => p.Identifier).Skip(query.SkipCount.Value) : queryable;

            if (query.TakeCount.HasValue)
            {
                // A negative take count means no limit after the skip.
                if (query.TakeCount.Value < 0)
                {
                    return dataEntityQueryObj;
                }
                
                // A take count of zero gives an empty in-memory result without a database query.
                dataEntityQueryObj = query.TakeCount.Value == 0 
                    ? Enumerable.Empty<OS_Post>().AsQueryable() : dataEntityQueryObj.Take(query.TakeCount.Value);
            }

            return dataEntityQueryObj;
        }
        

        /// <summary>
        /// <see cref="BaseEQObjRepository{TBusinessEntity, TDataEntity, TBuilder, TContext, TQueryParams}.Find(TBusinessEntity)"/>.
        /// </summary>
        protected override OS_Post Find(IPost bEntity)
        {
            // A missing record gives null, and the first matching row wins if identifiers repeat.
            string identifier = bEntity.Identifier.ToString();

            return Table.FirstOrDefault(e => e.Identifier == identifier);
        }
        

        #endregion
    }

    #endregion
}
