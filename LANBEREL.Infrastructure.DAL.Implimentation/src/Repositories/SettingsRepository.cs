/*
 * Gives the shared repository base the setting-specific builder, a blank entity and a lookup by
 * identifier, and filters settings by name and scope. ExecuteQuery builds on this repository's own
 * Table rather than the passed context. Each filter is added only when its query value is present,
 * so an empty query returns all settings.
 */
namespace LANBEREL.Infrastructure.DAL.Implimentation.Repositories
{
    using System;
    using System.Linq;

    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
    using LANBEREL.Infrastructure.DAL.Repositories;
    using LANBEREL.Repository.DAL.Repositories;
    using LANBEREL.UnitOfWork;

    internal class SettingsRepository
        : BaseLTSqlQObjRepository<ISetting, Setting, ISettingBuilder, InfrastructureDataContext, SettingsQuery>, ISettingsRepository
    {
        public SettingsRepository(
            Func<InfrastructureDataContext, IRepositoryMapper<ISetting, Setting>> mapperGenerator)
            : base(mapperGenerator)
        {
        }

        public SettingsRepository(
            Func<InfrastructureDataContext, IRepositoryMapper<ISetting, Setting>> mapperGenerator, 
            InfrastructureDataContext context)
            : base(mapperGenerator, context)
        {
        }

        /// <summary>
        /// Empty, so deleting a setting adds no steps of its own.
        /// </summary>
        protected override void AdditionalActionsWhenDeleting(ISetting entity)
        {
            
        }

        protected override ISettingBuilder GetBuilder(ISetting entity)
        {
            return new SettingBuilder(entity);
        }

        protected override ISetting GetNewBusinessEntity()
        {
            return new SettingEntity();
        }

        #region BaseEntityLTSqlRepository

        protected override Setting Find(ISetting bEntity)
        {
            // The stored identifier is a string, so the business identifier is compared by its
            // ToString form; no match gives null.
            string identifier = bEntity.Identifier.ToString();
            return this.Table.FirstOrDefault(e => e.Identifier == identifier);
        }

        #endregion

        #region BaseEntityLTSqlQueryObjectRepository

        protected override IQueryable<Setting> ExecuteQuery(InfrastructureDataContext context, SettingsQuery query)
        {
            var settings = this.Table.AsQueryable();
            if (!string.IsNullOrEmpty(query.Name))
            {
                // Name must match exactly; a null or empty Name adds no name condition.
                settings = settings.Where(s => s.Name == query.Name);
            }

            if (query.Scope.HasValue)
            {
                int enumValue = (int)query.Scope.Value;
                // A setting passes only if every bit of its Scope lies inside the requested mask.
                // For example, requested 3 (011): Scope 1 gives 1&3=1 and is kept, while Scope 4
                // gives 4&3=0, not 4, and is dropped. Scope 0 always passes.
                settings = settings.Where(s => (s.Scope & enumValue) == s.Scope);
            }

            return settings;
        }

        #endregion
    }
}
