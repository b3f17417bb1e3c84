using System.IO;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    /// Активность по созданию журнала событий для техподдержки
    /// </summary>
    public interface ILogsToSupportActivity : IActivity
    {
        /// <summary>
        /// Полученная информация о файле
        /// </summary>
        FileInfo LogsZipInfo { get; }
    }
}
