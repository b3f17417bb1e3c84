/*
 * Lists the certificates found on key carriers and lets the user pick one. Load fetches them on a
 * background task, wraps each in a row adapter and swaps the list in when done; it runs at
 * construction and on Refresh. The Select command records the chosen certificate. Outside select
 * mode, it also installs the certificate in the configured store if the service validates it. In
 * every case it marks the dialog closable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Commands;
using TORDALOR.Crypto;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Infrastructure.Module.Views
{
	/// <summary>
	/// Сертификаты на ключевых носителях. В режиме выбора выбранный сертификат отдается в
	/// <see cref="SelectedCertificate"/> и диалог закрывается; вне его выбранный сертификат
	/// устанавливается в личное хранилище, связанным со своим ключевым контейнером.
	/// </summary>
	public class KeyCarrierViewModel : WithCommandsViewModel, IKeyCarrierViewModel
	{
		private readonly IKeyCarrierService _keyCarrierService;
		private IEnumerable<IRowAdapter> _certificateInfoStore = Enumerable.Empty<IRowAdapter>();
		private IRowAdapter _selectedRow;
		private bool _isBusy;
		private bool _canCloseDialog;

		public KeyCarrierViewModel(IKeyCarrierService keyCarrierService)
		{
			_keyCarrierService = keyCarrierService;

			// Select can execute only while SelectedRow is not null.
			Commands["SelectCommand"] = new AutoCanExecuteCommandWrapper(
				new DelegateCommand(() =>
				{
					// The cast holds because Load fills the table only with CertificateRowAdapter
					// rows.
					var info = ((CertificateRowAdapter)SelectedRow).Info;
					SelectedCertificate = info.Certificate;
					// SelectedCertificate is set in both modes. Installation happens only outside
					// select mode and only if ValidateAttachment returns true; a failed validation
					// still marks the dialog closable.
					if (!SelectMode && _keyCarrierService.ValidateAttachment(info))
					{
						CertificateHelper.InstallCertificateInStore(info.Certificate, TORDALOR.Crypto.Properties.Settings.Default.StoreLocation);
					}
					CanCloseDialog = true;
				}, () => SelectedRow != null));
			Commands["CloseCommand"] = new DelegateCommand(() => CanCloseDialog = true);
			Commands["RefreshCommand"] = new DelegateCommand(Load);

			Load();
		}

		public IRowAdapter SelectedRow
		{
			get { return _selectedRow; }
			set
			{
				_selectedRow = value;
				RaisePropertyChanged(() => SelectedRow);
			}
		}

		public IEnumerable<IRowAdapter> CertificateInfoStore
		{
			get { return _certificateInfoStore; }
			private set
			{
				_certificateInfoStore = value;
				RaisePropertyChanged(() => CertificateInfoStore);
			}
		}

		public bool IsBusy
		{
			get { return _isBusy; }
			private set
			{
				_isBusy = value;
				RaisePropertyChanged(() => IsBusy);
			}
		}

		/// <summary>
		/// Must be set before Select runs, because the command reads it at execution time.
		/// </summary>
		public bool SelectMode { get; set; }

		public X509Certificate2 SelectedCertificate { get; set; }

		public bool CanCloseDialog
		{
			get { return _canCloseDialog; }
			private set
			{
				_canCloseDialog = value;
				RaisePropertyChanged(() => CanCloseDialog);
			}
		}

		private void Load()
		{
			IsBusy = true;
			// The carriers are read and the adapters built inside the task; ToList makes sure none
			// of that work is deferred to the continuation.
			Task.Factory.StartNew(() => _keyCarrierService.GetCertsFromKeyCarriers()
					.Select(info => (IRowAdapter)new CertificateRowAdapter(info)).ToList())
				.ContinueWith(t =>
				{
					// A faulted task leaves the previous list in place, since reading Result there
					// would rethrow. IsBusy is cleared on success and failure alike.
					if (t.Exception == null)
					{
						CertificateInfoStore = t.Result;
					}
					IsBusy = false;
				});
		}

		/// <summary>
		/// Строка таблицы сертификатов.
		/// </summary>
		private class CertificateRowAdapter : IRowAdapter
		{
			private readonly Dictionary<string, object> _values;

			public CertificateRowAdapter(CertificateInfo info)
			{
				Info = info;
				// Values are copied from the certificate when the row is built, keyed by column
				// name.
				_values = new Dictionary<string, object>
				{
					{ "Subject", info.Certificate.Subject },
					{ "Issuer", info.Certificate.Issuer },
					{ "NotBefore", info.Certificate.NotBefore },
					{ "NotAfter", info.Certificate.NotAfter },
					{ "Container", info.Container },
					{ "ProviderName", info.ProviderName }
				};
			}

			public CertificateInfo Info { get; private set; }

			public object this[string columnName]
			{
				get
				{
					object value;
					// Unknown column names give null rather than throwing.
					return _values.TryGetValue(columnName, out value) ? value : null;
				}
				// The setter adds or overwrites a column value without touching Info.
				set { _values[columnName] = value; }
			}
		}
	}
}
