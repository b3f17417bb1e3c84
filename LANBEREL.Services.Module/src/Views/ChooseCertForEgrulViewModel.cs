/*
 * Lets the user pick a CEO certificate from the companies available to the current user,
 * optionally remember the choice, and pass it to a caller-supplied callback. The constructor
 * builds the full list once. FilterText narrows it through Certificates, which is recomputed on
 * every read. Configure should be called before the user chooses, or the choice reaches no
 * callback. Both the choose and close commands end by setting CanCloseDialog, which signals that
 * the dialog may close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.PresentationLibrary;
using LANBEREL.Services.Module.Events;
using LANBEREL.Utility;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Services.Module.Views {
	class ChooseCertForEgrulViewModel : WithCommandsViewModel, INotifyCanCloseChanged, IChooseCertForEgrulViewModel {
		public ChooseCertForEgrulViewModel(Infrastructure.DAL.Services.IApplicationSettingsService settings, IApplicationState appState) {
			_settings = settings;
			// Keeps non-archived companies whose CEO certificate is still valid now, one entry per
			// thumbprint (the first company in each group), newest expiry first. For example, two
			// companies sharing one thumbprint give a single entry.
			_allCertificates = appState.CompaniesAvailableForCurrentUser
				.Where(c => !c.IsArchive && c.CeoCertificate != null && c.CeoCertificate.NotAfter > DateTime.Now)
				.GroupBy(c => c.CeoCertificateThumbprint)
				.Select(g => new CertForEgrulAdapter(g.First()))
				.OrderByDescending(a => a.DateTo).ToArray();
			ConfigureCommands();
		}

		public bool CanRememberCert { get; set; }

		public bool CanCloseDialog {
			get { return _canClose; }
			set {
				_canClose = value;
				RaisePropertyChanged(() => CanCloseDialog);
			}
		}

		public IEnumerable<CertForEgrulAdapter> Certificates {
			// Case-insensitive substring match on subject or thumbprint; a null or empty filter
			// returns every certificate.
			get { return _allCertificates.Where(c => { return string.IsNullOrEmpty(_filterText) || c.Subject.ToLower().Contains(_filterText.ToLower()) || c.Thumbprint.ToLower().Contains(_filterText.ToLower()); }).ToArray(); }
		}
		public CertForEgrulAdapter SelectedCertificate { get; set; }

		public string FilterText {
			get { return _filterText; }
			set {
				_filterText = value;
				RaisePropertyChanged(() => FilterText);
				// Certificates has no backing field, so its change must be raised here for the
				// bound list to refresh.
				RaisePropertyChanged(() => Certificates);
			}
		}

		public void Configure(Action<X509Certificate2> onChooseAction) {
			_onChooseCertAction = onChooseAction;
		}

		private void ConfigureCommands() {
			// Choose and view-properties are enabled only while a certificate is selected, so
			// their handlers can dereference SelectedCertificate.
			_commands["ChooseCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(ChooseHandler, () => SelectedCertificate != null));
			_commands["CloseCommand"] = new DelegateCommand(CloseHandler);
			_commands["ClearFilterCommand"] = new DelegateCommand(ClearFilterHandler);
			_commands["ViewPropertiesCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(ViewPropertiesHandler, () => SelectedCertificate != null));
		}

		private void ChooseHandler() {
			if (CanRememberCert) {
				// Stores the company identifier, not the thumbprint, under a fixed settings key.
				_settings.SaveSetting<string>("inf:CompanyForEgrulCertIdentifier", SelectedCertificate.Company.Identifier.ToString());
			}
			if (_onChooseCertAction != null) {
				_onChooseCertAction(SelectedCertificate.Company.CeoCertificate);
			}
			CanCloseDialog = true;
		}

		private void CloseHandler() {
			CanCloseDialog = true;
		}

		private void ViewPropertiesHandler() {
			SelectedCertificate.Company.CeoCertificate.ShowProperties();
		}

		private void ClearFilterHandler() {
			FilterText = string.Empty;
		}

		private readonly Infrastructure.DAL.Services.IApplicationSettingsService _settings;
		private Action<X509Certificate2> _onChooseCertAction;
		private bool _canClose;

		private string _filterText;
		private readonly IEnumerable<CertForEgrulAdapter> _allCertificates;
	}
}
