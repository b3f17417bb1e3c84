/*
 * Three company activity filter modes, each carrying a Russian display label through
 * EnumDescription; All is 0 and so the default.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Режим фильтра компаний по активности.
    /// </summary>
    public enum CompanyFilterActivityMode
    {
        [EnumDescription("Все")]
        All = 0,

        [EnumDescription("Активные")]
        Active = 1,

        [EnumDescription("Архивные")]
        Archive = 2
    }
}
