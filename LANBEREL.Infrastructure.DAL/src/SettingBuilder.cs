using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.DAL
{
    /// <summary>
    /// Конструктор настроки
    /// </summary>
    public class SettingBuilder : BaseEntityBuilder<ISetting>, ISettingBuilder, ICompleteSettingBuilder
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="setting"></param>
        public SettingBuilder(ISetting setting) : base(setting)
        {
        }

        /// <summary>
        /// Ооблость применения (user или lib)
        /// </summary>
        /// <param name="scope"></param>
        /// <returns></returns>
        ICompleteSettingBuilder ISettingBuilder.WithScope(SettingsScope scope)
        {
            // Reachable only through ISettingBuilder, and it returns ICompleteSettingBuilder, so
            // the scope has to be chosen before SetValue becomes callable.
            _entity.Scope = scope;
            return this;
        }

        /// <summary>
        /// Итоговый метод
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        ISetting ICompleteSettingBuilder.SetValue(string name, string type, string value)
        {
            // This is the last step: it returns the entity itself rather than the builder, so the
            // chain ends here. The value is stored as a string and read in the target type named
            // by type.
            _entity.Name = name;
            _entity.Type = type;
            _entity.Value = value;
            return _entity;
        }
    }
}
