/*
 * Holds the texts for an error dialog and tells the view when it may close. SetException fills a
 * short and a full description from an exception, and CloseCommand first runs the optional
 * CloseAction and then sets CanCloseDialog to true.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
	/// <summary>
	/// Сведения об ошибке: краткое описание и полный текст исключения.
	/// </summary>
	public class ErrorViewModel : WithCommandsViewModel, IErrorViewModel
	{
		private string _errorDescription;
		private string _shortErrorDescription;
		private bool _canCloseDialog;

		public ErrorViewModel()
		{
			// A null CloseAction is skipped, but CanCloseDialog is still set to true, so the
			// dialog can close either way.
			Commands["CloseCommand"] = new DelegateCommand(() =>
			{
				if (CloseAction != null)
				{
					CloseAction();
				}
				CanCloseDialog = true;
			});
		}

		/// <summary>
		/// Полный текст исключения.
		/// </summary>
		public string ErrorDescription
		{
			get { return _errorDescription; }
			private set
			{
				_errorDescription = value;
				RaisePropertyChanged(() => ErrorDescription);
			}
		}

		/// <summary>
		/// Выполняется при закрытии.
		/// </summary>
		public Action CloseAction { get; set; }

		/// <summary>
		/// Краткое описание; если не задано, берется сообщение исключения.
		/// </summary>
		public string ShortErrorDescription
		{
			get { return _shortErrorDescription; }
			set
			{
				_shortErrorDescription = value;
				RaisePropertyChanged(() => ShortErrorDescription);
			}
		}

		public bool CanCloseDialog
		{
			get { return _canCloseDialog; }
			private set
			{
				_canCloseDialog = value;
				RaisePropertyChanged(() => CanCloseDialog);
			}
		}

		public void SetException(Exception ex)
		{
			// A null exception leaves both descriptions unchanged.
			if (ex == null)
			{
				return;
			}
			// A short description that was set before this call is kept. Only a null or empty one
			// is replaced, while ErrorDescription is always overwritten with ex.ToString().
			if (string.IsNullOrEmpty(ShortErrorDescription))
			{
				ShortErrorDescription = ex.FullMessage();
			}
			ErrorDescription = ex.ToString();
		}
	}
}
