/*
 * Copies settings between ISetting and the Setting storage row. The Guid identifier is stored as a
 * string and the scope enum as a byte. Name, Type and Value are copied unchanged.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Mappers
{
    internal class SettingsMapper : LinqToSqlMapper<ISetting, Setting, InfrastructureDataContext>
    {
        public SettingsMapper(InfrastructureDataContext context)
            : base(context)
        {
        }

        public override void MapBusinesToStorage(ISetting bEntity, Setting sEntity)
        {
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.Name = bEntity.Name;
            // SettingsScope values must fit in a byte for this cast to round-trip.
            sEntity.Scope = (byte)bEntity.Scope;
            sEntity.Type = bEntity.Type;
            sEntity.Value = bEntity.Value;
        }

        public override void MapStorageToBusines(Setting sEntity, ISetting bEntity)
        {
            // Throws if the stored identifier is null or is not a Guid string.
            bEntity.Identifier = new System.Guid(sEntity.Identifier);
            bEntity.Name = sEntity.Name;
            bEntity.Type = sEntity.Type;
            bEntity.Scope = (Repository.Enums.SettingsScope)(sEntity.Scope);
            bEntity.Value = sEntity.Value;
        }

        public override ISetting MapStorageToBusines(Setting sEntity)
        {
            // Builds a fresh SettingEntity and fills it through the two-argument overload.
            SettingEntity entity = new SettingEntity();
            MapStorageToBusines(sEntity, entity);
            return entity;
        }
    }
}
