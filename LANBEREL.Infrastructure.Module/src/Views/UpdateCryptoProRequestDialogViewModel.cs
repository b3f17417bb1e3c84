/*
 * Runs the same close flow as the crypto update dialog. The Close command sets CanCloseDialog,
 * whose setter raises the change, and then invokes the callback stored by Initialize if there is
 * one.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Utility;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
	internal class UpdateCryptoProRequestDialogViewModel : WithCommandsViewModel, IUpdateCryptoProRequestDialogViewModel
	{
		private bool _canClose;
		private Action _cancelAction;


		public UpdateCryptoProRequestDialogViewModel()
		{
			ConfigureCommands();
		}

		/// <summary>
		/// Stores the callback, and calling again replaces it.
		/// </summary>
		public void Initialize(Action cancelAtcion)
		{
			_cancelAction = cancelAtcion;
		}

		public bool KeepAlive => false;

		public bool CanCloseDialog
		{
			get
			{
				return _canClose;
			}
			private set
			{
				_canClose = value;
				RaisePropertyChanged(() => CanCloseDialog);
			}
		}

		private void ConfigureCommands()
		{
			Commands["Close"] = new DelegateCommand(CloseHandler);
		}

		private void CloseHandler()
		{
			CanCloseDialog = true;
			// The null-conditional call skips the callback when Initialize was never called.
			_cancelAction?.Invoke();
		}
	}
}
