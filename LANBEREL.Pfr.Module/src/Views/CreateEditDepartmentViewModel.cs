/*
 * Drives the dialog that creates a PFR department or edits an existing one: registration number,
 * contact data, package version, work mode and certificates. The constructor stores its services
 * and, through SetupViewModel, either copies an existing department into the form or creates a new
 * entity with defaults. GetParams can fill the form from the info service by registration number.
 * SaveDepartment copies the form into the entity, validates it, rejects a duplicate registration
 * number and saves in a transaction. The caller's commit action runs after a successful save and
 * after a failed validation. Field messages live in an IViewModelErrorsInfo and reach the view
 * through IDataErrorInfo.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.InfoServiceProxy;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Transport;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources.Pfr;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Extensions.IEnumerableExtensions;
using LANBEREL.Utility.Extensions.Validation;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.Misc;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using System.Windows;
using System.Windows.Interop;
using InfoService = LANBEREL.InfoServiceProxy.InfoService;

namespace LANBEREL.Pfr.Module.Views
{
	public class CreateEditDepartmentViewModel : WithCommandsViewModel, ICreateEditDepartmentViewModel, IDataErrorInfo
	{
		/// <summary>
		/// Description text passed to PackageVer for new departments, so it has to match the
		/// description of a PackageVersion value.
		/// </summary>
		private const string defaultPackageVersion = "1.2";
		/// <summary>
		/// Default WorkMode for new departments; SaveDepartment casts it to PFRMode.
		/// </summary>
		private const int defaultWorkMode = 0;

		#region Interaction requests
		public UserDialogRequest ErrorDialog { get; set; } = new UserDialogRequest();
		public CanCloseUserDialogRequestt DialogRequest { get; set; } = new CanCloseUserDialogRequestt();
		public UserDialogRequest InfoDialog { get; set; } = new UserDialogRequest();
		#endregion

		#region Поля и свойства
		private IWcfFactory _wcfFactory;
		private readonly ILoggerFacade _logger;
		IPfrSettingsService _settingsService;

		private bool _canClose;
		/// <summary>
		/// Becomes true after a successful save or on CloseCommand; nothing sets it back to false.
		/// </summary>
		public bool CanCloseDialog
		{
			get { return _canClose; }
			private set
			{
				_canClose = value;
				RaisePropertyChanged(() => CanCloseDialog);
			}
		}

		private ICertificateBoxFactory _certBoxFactory;

		private string _regNumFirstPart;
		public string RegNumFirstPart
		{
			get { return _regNumFirstPart; }
			set
			{
				_regNumFirstPart = value;
				// IsTextBoxFocused turns true once the first part has exactly three characters,
				// e.g. after typing "087"; a null value would throw on Length.
				IsTextBoxFocused = RegNumFirstPart.Length == 3;
				// Both parts are cleared because Validate writes the registration number message
				// to both of them.
				ClearErrorFor(() => RegNumFirstPart);
				ClearErrorFor(() => RegNumSecondPart);
			}
		}

		private string _regNumSecondPart;
		public string RegNumSecondPart
		{
			get { return _regNumSecondPart; }
			set
			{
				_regNumSecondPart = value;
				ClearErrorFor(() => RegNumSecondPart);
				ClearErrorFor(() => RegNumFirstPart);
			}
		}

		private string _name;
		public string Name
		{
			get { return _name; }
			set
			{
				_name = value;
				ClearErrorFor(() => Name);
			}
		}

		private string _email;
		public string Email
		{
			get { return _email; }
			set
			{
				_email = value;
				ClearErrorFor(() => Email);
			}
		}

		private short? _timeZone;
		public short? TimeZone
		{
			get { return _timeZone; }
			set
			{
				_timeZone = value;
				RaisePropertyChanged(() => TimeZone);
			}
		}

		/// <summary>
		/// The version is held as a PackageVersion value and exposed as its description; the setter
		/// matches descriptions ignoring case, e.g. "1.2".
		/// </summary>
		private PackageVersion _packageVersion;
		public string PackageVer
		{
			get { return _packageVersion.ToDescription(); }
			set
			{
				_packageVersion = value.FromDescription<PackageVersion>(StringComparison.InvariantCultureIgnoreCase);
				RaisePropertyChanged(() => PackageVer);
			}
		}

		/// <summary>
		/// Null is saved as PFRMode.Normal; any other value is cast to PFRMode.
		/// </summary>
		private int? _workMode;
		public int? WorkMode
		{
			get { return _workMode; }
			set
			{
				_workMode = value;
				RaisePropertyChanged(() => WorkMode);
			}
		}

		private bool _isFocused;
		public bool IsTextBoxFocused
		{
			get { return _isFocused; }
			set
			{
				_isFocused = value;
				RaisePropertyChanged("IsTextBoxFocused");
			}
		}

		/// <summary>
		/// Supplied by the creator; SaveDepartment calls it after a save and after a failed
		/// validation.
		/// </summary>
		private Action _commitChangesAction;
		private string _errors;
		public string Errors
		{
			get { return _errors; }
			set
			{
				_errors = value;
				RaisePropertyChanged(() => Errors);
			}
		}

		private ObservableCollection<X509Certificate2> _certificates;
		public ObservableCollection<X509Certificate2> Certificates
		{
			get { return _certificates; }
			set
			{
				_certificates = value.ToObservableCollection();
				RaisePropertyChanged(() => Certificates);
			}
		}

		/// <summary>
		/// Only created for a new department; in edit mode it stays null.
		/// </summary>
		public ICertificateBoxViewModel PfrCertificateBox { get; private set; }
		#endregion

		#region Конструктор и методы конструктора
		public CreateEditDepartmentViewModel(Action commitChangesAction, IPFRDepartment department,
			ICertificateBoxFactory certBoxFactory, IPfrSettingsService settingsService, IPfrDalFacade dalFacade, IPfrUoWService uowService,
			IHostContentFactory hostFactory, ICertStoreDialogFactory certDlgFactory, IRegionManager regionManager,
			IViewModelErrorsInfo errorsInfo, IWcfFactory wcfFactory, ILoggerFacade logger
			)
		{
			_wcfFactory = wcfFactory;
			_logger = logger;
			_hostFactory = hostFactory;
			_commitChangesAction = commitChangesAction;
			_department = department;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_settingsService = settingsService;
			_certBoxFactory = certBoxFactory;
			_certDlgFactory = certDlgFactory;
			_regionManager = regionManager;
			_errorsInfo = errorsInfo;
			_certificates = new ObservableCollection<X509Certificate2>();

			ConfigureCommands();
			// SetupViewModel chooses between edit mode and a new entity by whether department is
			// null.
			SetupViewModel(_department);
		}

		private void CloseView()
		{
			CanCloseDialog = true;
		}

		private void ConfigureCommands()
		{
			// None of these delegates has its own can-execute condition, so each command is
			// available at any time.
			_commands["CloseCommand"] = new AutoCanExecuteCommandWrapper(
				new DelegateCommand(CloseView));

			_commands["GetParamsCommand"] = new AutoCanExecuteCommandWrapper(
				new DelegateCommand(GetParams));

			_commands["SaveCommand"] = new AutoCanExecuteCommandWrapper(
				new DelegateCommand(SaveDepartment));

			_commands["AddCert"] = new AutoCanExecuteCommandWrapper(
				new DelegateCommand(AddCert));

			_commands["RemoveCerts"] = new AutoCanExecuteCommandWrapper(
				new DelegateCommand<X509Certificate2>(RemoveCerts));

			_commands["DisplayCertProperties"] = new AutoCanExecuteCommandWrapper(
				new DelegateCommand<X509Certificate2>(DisplayCertProperties));
		}

		private void RemoveCerts(X509Certificate2 cert)
		{
			// Only the form list changes here; the entity receives the list in SaveDepartment.
			Certificates.Remove(cert);
		}

		private void SetupViewModel(IPFRDepartment department)
		{
			if (department != null)
			{
				// Kept so SaveDepartment can tell a renumbered department from a plain edit.
				_originalRegNumber = department.RegistrationNumber;

				_isEditMode = true;

				foreach (var certificate in department.Certificates)
				{
					// Certificates are looked up by thumbprint in the AddressBook store, and those
					// not found are left out of the list.
					var cert = X509CertificateExtentions.FindCertificate(certificate.CertificateThumbprint, StoreType.AddressBook.ToString());
					if (cert != null)
					{
						_certificates.Add(cert);
					}
				}
				RaisePropertyChanged(() => Certificates);

				Name = department.Name;
				// Example: "087-123" gives "087" and "123"; a number shorter than seven characters
				// makes Substring throw. Assigning the field skips the setter's focus and error
				// clearing, so the change is raised by hand.
				_regNumFirstPart = department.RegistrationNumber.Substring(0, 3);
				RaisePropertyChanged(() => RegNumFirstPart);
				RegNumSecondPart = department.RegistrationNumber.Substring(4, 3);
				Email = department.Email;
				TimeZone = department.TimeZone;
				PackageVer = department.PackageVersion.ToDescription();
				WorkMode = (int)department.PFRMode;
			}
			else
			{
				_isEditMode = false;

				PfrCertificateBox = _certBoxFactory.CreateCertificateBox(String.Empty, StoreType.AddressBook);
				// A new entity gets a fresh identifier and default version and mode, and its
				// certificate list from CreateNew seeds the form.
				_department = _dalFacade.Repositories.PFRDepartmentRepository.CreateNew().Done();
				_department.Identifier = Guid.NewGuid();
				PackageVer = defaultPackageVersion;
				WorkMode = defaultWorkMode;
				Certificates = _department.Certificates.Select(c => c.Certificate).ToObservableCollection();
			}
		}

		private void DisplayCertProperties(X509Certificate2 cert)
		{
			// The main window handle makes it the owner of the certificate dialog.
			IntPtr parentWindowHandle = new WindowInteropHelper(Application.Current.MainWindow).Handle;
			X509Certificate2UI.DisplayCertificate(cert, parentWindowHandle);
		}

		private void GetParams()
		{
			var serverAddress = _settingsService.PfrServerHost;
			// The proxy is built from the primary and alternative host and port settings and
			// disposed at the end of the block.
			using (var proxy = _wcfFactory.CreateInfoServiceProxy(serverAddress, _settingsService.PfrServerPort, _settingsService.PfrServerAlternativeHost, _settingsService.PfrServerAlternativePort))
			{
				proxy.Proxy.Open();

				try
				{
					// Only EndpointNotFoundException is handled here; the error text names the
					// primary host.
					serverInfo = proxy.Proxy.GetPFRInfo(GetRegistrationNumber(RegNumFirstPart, RegNumSecondPart));
				}
				catch (EndpointNotFoundException exception)
				{
					ErrorDialog.Raise(String.Format(Text.Update_ConnectionFailed, serverAddress));
					_logger.Log(exception.FullMessage(), Category.Exception, Priority.Low);

					return;
				}

				if (serverInfo != null)
				{
					// Name is filled with the registration number, not with a value from the
					// server.
					Name = GetRegistrationNumber(RegNumFirstPart, RegNumSecondPart);
					Email = serverInfo.Email;
					TimeZone = serverInfo.TimeZone;
					var pv = (PackageVersion)serverInfo.PackageVersion;
					PackageVer = pv.ToDescription();
					WorkMode = serverInfo.Flags;

					// An empty certificate array from the server keeps the current list; otherwise
					// the list is replaced.
					if (serverInfo.Certificates.Length > 0)
					{
						_certificates.Clear();

						for (int i = 0; i < serverInfo.Certificates.Length; ++i)
						{
							X509Certificate2 cert = new X509Certificate2(serverInfo.Certificates[i]);
							// Install gets "AddressBook", the same store name SetupViewModel
							// searches by thumbprint.
							cert.Install("AddressBook");
							Certificates.Add(cert);
						}
					}
				}
				else
				{
					// A null reply means the number is unknown; the message names the number that
					// was asked for.
					ErrorDialog.Raise(string.Format(Text.Update_PFRDepartmentNotFound, GetRegistrationNumber(RegNumFirstPart, RegNumSecondPart)));
				}
			}
		}

		private string GetRegistrationNumber(string regNumFirstPart, string regNumSecondPart)
		{
			// Example: "087" and "123" give "087-123".
			return String.Format("{0}-{1}", regNumFirstPart, regNumSecondPart);
		}

		private IPFRDepartment _department;
		private IPfrDalFacade _dalFacade;
		private IPfrUoWService _uowService;
		private IHostContentFactory _hostFactory;
		private ICertStoreDialogFactory _certDlgFactory;
		private IRegionManager _regionManager;
		/// <summary>
		/// Holds the last reply from GetParams.
		/// </summary>
		private InfoService.PFRInfo serverInfo;

		private bool _isEditMode;

		private void SaveDepartment()
		{
			// The entity is updated before validation, so an invalid attempt still leaves the
			// typed values on _department.
			_department.Name = Name;
			_department.Email = Email;
			_department.PackageVersion = _packageVersion;
			_department.PFRMode = WorkMode.HasValue ? (PFRMode)WorkMode.Value : PFRMode.Normal;
			_department.TimeZone = TimeZone;
			_department.RegistrationNumber = String.Format("{0}-{1}", RegNumFirstPart, RegNumSecondPart);
			// Example: editing "087-123" into "087-124" drops edit mode, so the duplicate check
			// below applies to the new number.
			if (_originalRegNumber != _department.RegistrationNumber)
			{
				_isEditMode = false;
			}
			// Certificates are set before Validate because it counts _department.Certificates.
			_department.SetCertificates(Certificates);

			if (Validate())
			{
				Errors = "";

				using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequireTransaction))
				{
					// Save proceeds when no department has this number, or when editing under the
					// unchanged number; otherwise an info dialog is shown, the dialog stays open
					// and the commit action is skipped.
					if (_dalFacade.Repositories.PFRDepartmentRepository.Query(
						new PfrDepartmentQueryParam
						{
							RegNumber = _department.RegistrationNumber
						}).FirstOrDefault() == null
						|| _isEditMode)
					{
						_dalFacade.Repositories.PFRDepartmentRepository.Save(_department);
						scope.Commit();
					}
					else
					{
						InfoDialog.Raise(
							string.Format(Text.PfrDepartmentExists, _department.RegistrationNumber));

						return;
					}
				}

				_commitChangesAction();

				CanCloseDialog = true;
			}
			else
			{

				// After a failed validation the commit action still runs, but the dialog stays
				// open with the messages shown.
				_commitChangesAction();
			}
		}

		private string _originalRegNumber;

		private bool Validate()
		{
			bool regNumErr = false;
			bool emailErr = false;
			bool nameErr = false;

			// The entity's rules are checked, and their results are mapped back onto the form
			// fields below.
			ValidationResults vResult = Validation.Validate(_department);

			if (!vResult.IsValid)
			{
				regNumErr = vResult.GetValidationResultsFor(() => _department.RegistrationNumber).Any();
				if (regNumErr)
				{

					// One registration number message is shown on both parts of the number.
					_errorsInfo[() => RegNumFirstPart] = vResult.GetValidationResultsFor(() => _department.RegistrationNumber).FirstOrDefault().Message;
					_errorsInfo[() => RegNumSecondPart] = vResult.GetValidationResultsFor(() => _department.RegistrationNumber).FirstOrDefault().Message;
				}

				emailErr = vResult.GetValidationResultsFor(() => _department.Email).Any();
				if (emailErr)
				{
					// Email errors show a fixed resource text instead of the rule's own message.
					_errorsInfo[() => Email] = LANBEREL.Resources.Infrastructure.Text.WrongEmail;
				}

				nameErr = vResult.GetValidationResultsFor(() => _department.Name).Any();
				if (nameErr)
				{
					_errorsInfo[() => Name] = vResult.GetValidationResultsFor(() => _department.Name).FirstOrDefault().Message;
				}
			}

			// All four fields are raised so their bindings re-read the messages set above.
			RaisePropertyChanged(() => RegNumFirstPart);
			RaisePropertyChanged(() => RegNumSecondPart);
			RaisePropertyChanged(() => Email);
			RaisePropertyChanged(() => Name);

			// Example: no rule failures and no certificates gives "Выберите хотя бы один
			// сертификат"; any rule failure gives the general message, whatever the certificate
			// count.
			Errors = vResult.Count() == 0 ? _department.Certificates.Count() < 1 ? "Выберите хотя бы один сертификат" : "" : "Корректно заполните необходимые поля";

			// Only failures on registration number, email or name, or an empty certificate list,
			// make Validate return false; failures on other members change just the Errors text.
			return !regNumErr && !emailErr && !nameErr && _department.Certificates.Count() > 0;
		}

		private void AddCert()
		{
			BaseCanCloseContent certificateBoxBlock = _hostFactory.CreateHost();

			// The callback adds the chosen certificate unless it is null or already in the list.
			var dialog = _certDlgFactory.Create(StoreType.AddressBook, cert =>
			{
				if (cert != null)
				{
					if (!Certificates.Contains(cert))
					{
						this.Certificates.Add(cert);
					}
				}
			});

			// The host is raised as a dialog first, and the certificate dialog is then added to
			// the host's region by name.
			DialogRequest.Raise(certificateBoxBlock);

			_regionManager.AddToRegion(certificateBoxBlock.RegionName, dialog);
		}

		#endregion

		#region IDataErrorInfo & validation members

		protected IViewModelErrorsInfo _errorsInfo;
		string IDataErrorInfo.Error { get { return _errorsInfo.Error; } }
		string IDataErrorInfo.this[string columnName] { get { return _errorsInfo[columnName]; } }
		/// <summary>
		/// The stored message is cleared and the property raised, so the bound control drops its
		/// error display.
		/// </summary>
		private void ClearErrorFor(Expression<Func<object>> expression)
		{
			_errorsInfo.ClearDataFor(expression);
			RaisePropertyChanged(expression);
		}

		#endregion
	}
}
