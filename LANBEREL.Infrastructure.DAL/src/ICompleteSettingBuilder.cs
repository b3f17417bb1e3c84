/*
 * Final builder step: produces an ISetting from a name, type and value string.
 */
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL
{
    public interface ICompleteSettingBuilder
    {
        ISetting SetValue(string name, string type, string value);
    }
}
