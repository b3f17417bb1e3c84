/*
 * Reads and stores posts on top of BaseLTSqlQObjRepository, with overrides in the same pattern as
 * the division repository. ExecuteQuery builds a filtered, paged IQueryable over the data
 * context's Posts from a PostQueryParam. Find looks up the stored row for a business entity by
 * identifier. The mapper made by the injected generator converts between IPost and the Post row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Builders;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Implementation.Content.DataContext;
using LANBEREL.OrgStructure.DAL.Repositories;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.OrgStructure.DAL.Implementation.Repositories
{
    internal class PostRepository :
        BaseLTSqlQObjRepository<IPost, Post, IPostBuilder, OrgStructureDataContext, PostQueryParam>, 
        IPostRepository
    {
        #region Constructors

        /// <summary>
        /// The generator maps a data context to the IPost/Post mapper; the second overload also
        /// hands an existing context to the base.
        /// </summary>
        public PostRepository(Func<OrgStructureDataContext, IRepositoryMapper<IPost, Post>> mapperGenerator)
            : base(mapperGenerator)
        {
        }

        public PostRepository(Func<OrgStructureDataContext, IRepositoryMapper<IPost, Post>> mapperGenerator,
                                          OrgStructureDataContext context)
            : base(mapperGenerator, context)
        {
        }

        #endregion

        #region Overrided Methods

        /// <summary>
        /// Deleting a post needs no extra work here, so the override is left empty.
        /// </summary>
        protected override void AdditionalActionsWhenDeleting(IPost entity)
        {
        }

        protected override IPostBuilder GetBuilder(IPost entity)
        {
            return new PostBuilder(entity);
        }

        protected override IPost GetNewBusinessEntity()
        {
            return new PostEntity();
        }

        protected override IQueryable<Post> ExecuteQuery(OrgStructureDataContext context, PostQueryParam query)
        {
            IQueryable<Post> items = context.Posts.AsQueryable();

            // Each filter applies only when its value is set; together they narrow by AND. The
            // company identifier is matched in string form.
            if (query.ForCompany.IsNotNull())
            {
                items = from p in items
                        where p.Company.Identifier == query.ForCompany.Identifier.ToString()
                        select p;
            }

            // A title that is null, empty or whitespace is ignored, while the identifier filter
            // below skips only null or empty values.
            if (!query.PostTitle.IsNullEmptyOrWhiteSpace())
            {
                items = from p in items
                        where p.PostTitle == query.PostTitle
                        select p;
            }

            if (!string.IsNullOrEmpty(query.Identifier))
            {
                items = from p in items
                        where p.Identifier == query.Identifier
                        select p;
            }

            // Only a positive SkipCount skips rows; null or 0 starts from the first item.
            IQueryable<Post> itemsWithSkip = query.SkipCount.HasValue && query.SkipCount > 0
                                                     ? items.Skip(query.SkipCount.Value)
                                                     : items;

            IQueryable<Post> itemsWithTake = itemsWithSkip;
            // Null or negative TakeCount returns everything after the skip. A TakeCount of 0 gives
            // an empty in-memory queryable. For example, SkipCount 5 and TakeCount 5 give items 6
            // to 10, in whatever order the source yields them.
            if (query.TakeCount.HasValue && query.TakeCount >= 0)
            {
                itemsWithTake = query.TakeCount == 0
                                    ? new List<Post>().AsQueryable()
                                    : itemsWithSkip.Take(query.TakeCount.Value);
            }

            return itemsWithTake;
        }

        /// <summary>
        /// Matches on the identifier's string form; returns null when no stored post has that
        /// identifier.
        /// </summary>
        protected override Post Find(IPost bEntity)
        {
            string id = bEntity.Identifier.ToString();
            return Table.FirstOrDefault(e => e.Identifier == id);
        }
        #endregion
    }
}
