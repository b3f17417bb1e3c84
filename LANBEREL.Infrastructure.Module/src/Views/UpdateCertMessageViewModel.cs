/*
 * Backs a certificate-update message that shows company names and offers two ways out. Close
 * writes the inf:UpdateCertMessage setting before allowing the dialog to close. Hide only allows
 * closing and writes nothing.
 */
using System;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Commands;

namespace LANBEREL.Infrastructure.Module.Views
{
	public class UpdateCertMessageViewModel : WithCommandsViewModel, IUpdateCertMessageViewModel
	{
		private string _companyNames;
		private readonly IApplicationSettingsService _settingsService;

		/// <summary>
		/// Unlike the other dialog models here, KeepAlive is true.
		/// </summary>
		public bool KeepAlive { get; } = true;

		public UpdateCertMessageViewModel(IApplicationSettingsService settingsService)
		{
			_settingsService = settingsService;

			Commands["Close"] = new DelegateCommand(CloseCommandHandler);
			Commands["Hide"] = new DelegateCommand(HideCommandHandler);
		}

		public bool CanCloseDialog { get; private set; }
		public bool NotDisturbed { get; set; }

		public string CompanyNames
		{
			get
			{
				return _companyNames;
			}
			set
			{
				_companyNames = value;
				RaisePropertyChanged(() => CompanyNames);
			}
		}

		private void CloseCommandHandler()
		{
			// With NotDisturbed checked, the current local time is stored. Otherwise
			// DateTime.MinValue is stored. Both use ToString's current-culture default format.
			string noNeedDateStr = NotDisturbed ? DateTime.Now.ToString() : DateTime.MinValue.ToString();
			_settingsService.SaveSetting("inf:UpdateCertMessage", noNeedDateStr);

			CanCloseDialog = true;
			RaisePropertyChanged(() => CanCloseDialog);
		}

		private void HideCommandHandler()
		{
			CanCloseDialog = true;
			RaisePropertyChanged(() => CanCloseDialog);
		}
	}
}
