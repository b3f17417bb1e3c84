/*
 * Combines command support with the reporting settings contract and exposes the setting infos for
 * each report.
 */
using System.Collections.Generic;
using LANBEREL.Pribevio.LogicLayer.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    public interface ICompanyReportingSettingsViewModel : IWithCommandsViewModel, IReportingSettings
    {
        IEnumerable<IReportingSettingInfo> Reports { get; }
    }
}
