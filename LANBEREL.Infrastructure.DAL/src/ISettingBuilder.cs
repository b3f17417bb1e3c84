/*
 * First builder step: choosing a scope yields the builder that sets the value.
 */
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.DAL
{
    public interface ISettingBuilder
    {
        ICompleteSettingBuilder WithScope(SettingsScope scope);
    }
}
