/*
 * Shows which imported documents passed and which failed, collects a text log from progress and
 * error reports, and returns the user's answer. The lists and the callback arrive in the first
 * ImportDocumentsEvent. The Continue or Cancel command then marks the dialog closable and passes
 * the answer to that callback. Text from headers, progress messages and errors is appended line by
 * line to one shared log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.DocumentImport;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Module.Events;
using LANBEREL.Repository.ProgressReport.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
	/// <summary>
	/// Итоги проверки импортируемых документов: пользователь продолжает импорт или отменяет его.
	/// Списки и обратный вызов приходят в <see cref="ImportDocumentsEvent"/>.
	/// </summary>
	public class ImportResultsViewModel : WithCommandsViewModel, IImportResultsViewModel
	{
		/// <summary>
		/// Only AppendLog writes to this builder, and it does so under a lock on the builder
		/// itself.
		/// </summary>
		private readonly StringBuilder _importLog = new StringBuilder();
		private Action<ImportAnswer> _actionAfterAnswer;
		private bool _canCloseDialog;

		public ImportResultsViewModel(IEventAggregator eventAggregator)
		{
			// Empty sequences rather than null, so readers never see null before the event arrives
			// or when the event carries null lists.
			SuccessImportInfo = Enumerable.Empty<IDocumentImportInfo>();
			ErrorImportInfo = Enumerable.Empty<IDocumentImportInfo>();
			eventAggregator.GetEvent<ImportDocumentsEvent>().Subscribe(OnImportDocuments);

			Commands["ContinueCommand"] = new DelegateCommand(() => Answer(ImportAnswer.Continue));
			Commands["CancelCommand"] = new DelegateCommand(() => Answer(ImportAnswer.Cancel));
		}

		public bool IsBusy
		{
			get { return false; }
		}

		public string ImportLog
		{
			get { return _importLog.ToString(); }
		}

		public IEnumerable<IDocumentImportInfo> SuccessImportInfo { get; private set; }

		public IEnumerable<IDocumentImportInfo> ErrorImportInfo { get; private set; }

		/// <summary>
		/// False tells Prism to remove the view from its region when it is deactivated.
		/// </summary>
		public bool KeepAlive
		{
			get { return false; }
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

		/// <summary>
		/// False makes Prism create a new instance on navigation instead of reusing this one.
		/// </summary>
		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			return false;
		}

		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
		}

		public void OnNavigatedTo(NavigationContext navigationContext)
		{
		}

		public void ReportProgress(string progress)
		{
			AppendLog(progress);
		}

		public void ReportProgress(string progress, ProgressReportState progressState)
		{
			AppendLog(progress);
		}

		/// <summary>
		/// Percentages and additional information are ignored; only text reaches the log.
		/// </summary>
		public void ReportProgress(int percentage)
		{
		}

		public void ReportError(Exception ex)
		{
			AppendLog(ex.Message);
		}

		public void ReportError(string errorMessage)
		{
			AppendLog(errorMessage);
		}

		public void ReportValidationError(string errorMessage)
		{
			AppendLog(errorMessage);
		}

		public void AddAdditionalInformation(string key, object value)
		{
		}

		public void ReportHeader(string headerText)
		{
			AppendLog(headerText);
		}

		private void OnImportDocuments(ImportDocumentsEvent arg)
		{
			// Only the first set is taken: the dialog answers once.
			if (_actionAfterAnswer != null)
			{
				return;
			}
			// Null lists from the event fall back to empty ones.
			SuccessImportInfo = arg.SuccessImportInfo ?? Enumerable.Empty<IDocumentImportInfo>();
			ErrorImportInfo = arg.ErrorImportInfo ?? Enumerable.Empty<IDocumentImportInfo>();
			_actionAfterAnswer = arg.ActionAfterAnswer;
			RaisePropertyChanged(() => SuccessImportInfo);
			RaisePropertyChanged(() => ErrorImportInfo);
		}

		private void Answer(ImportAnswer answer)
		{
			var action = _actionAfterAnswer;
			// The dialog is marked closable before the callback runs. If no callback was received,
			// the answer is dropped, but the dialog still becomes closable.
			CanCloseDialog = true;
			if (action != null)
			{
				action(answer);
			}
		}

		private void AppendLog(string text)
		{
			lock (_importLog)
			{
				_importLog.AppendLine(text);
			}
			// The notification is raised outside the lock; ImportLog rebuilds the whole log text
			// on every read.
			RaisePropertyChanged(() => ImportLog);
		}
	}
}
