/*
 * Application settings extended with FSGS values: primary and alternative server host and port,
 * default templates directory, post server name and a connection-locks switch.
 */
using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Fsgs.LogicLayer.Services
{
    public interface IFsgsSettingsService : IApplicationSettingsService
    {
        string ServerHost { get; }

        int ServerPort { get; }

        string ServerAlternativeHost { get; }

        int ServerAlternativePort { get; }

        string FsgsDefaultTemplatesDir { get; }

        string PostServerName { get; }

	    bool UseConnectionLocks { get; }
    }
}
