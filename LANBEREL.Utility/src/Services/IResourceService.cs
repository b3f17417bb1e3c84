using System.IO;
using System.Reflection;

namespace LANBEREL.Utility.Services
{
    /// <summary>
    /// Встроенные ресурсы сборок
    /// </summary>
    public interface IResourceService
    {
        /// <summary>
        /// Ресурс, имя которого оканчивается на <paramref name="endingName"/>; null, если такого нет.
        /// </summary>
        Stream GetResourceContentByEndingName(Assembly assembly, string endingName);

        /// <summary>
        /// Ресурс с полным именем <paramref name="fullName"/>; null, если такого нет.
        /// </summary>
        Stream GetResourceContentByFullName(Assembly assembly, string fullName);
    }
}
