/*
 * Adds tax settings to the application settings: primary and alternative SOS server endpoints,
 * storage and print template paths, and VGTRKKOPMark.
 */
using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Tax.LogicLayer.Services
{
    public interface ITaxSettingsService : IApplicationSettingsService
    {
        string SosServerHost { get; }
        int SosServerPort { get; }

        string SosServerAlternativeHost { get; }
        int SosServerAlternativePort { get; }

        /// <summary>
        /// The only settable member of this interface.
        /// </summary>
        TaxDepartmentsMailInfo TaxDepartmentsMailInfo { get; set; }

        string StorageDirectoryDefaultPath { get; }

        string PrintTemplatesDirectoryPath { get; }

        bool VGTRKKOPMark { get; }
    }
}
