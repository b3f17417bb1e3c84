/*
 * View model that combines IReportingSettings with commands and change notification, and exposes
 * the list of report setting entries.
 */
using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Utility.MVVM;
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Tax.Module.Views
{
	public interface ICompanyReportingSettingsViewModel
		:
		IViewModel,
		INotifyPropertyChanged,
        IReportingSettings,
		IWithCommandsViewModel
	{
		IEnumerable<IReportingSettingInfo> Reports { get; }
	}
}
