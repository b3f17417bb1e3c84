/*
 * Lets the user pick a report format for a set of documents, builds the summary report in that
 * format and opens it from a temporary file. Configure supplies the documents before the dialog is
 * used. The create command gets a stream from the report service and hands it to the shell helper,
 * and setting CanCloseDialog closes the dialog through the view.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
	/// <summary>
	/// Выбор формата сводного отчета по документам; отчет строится в выбранном формате и
	/// открывается из временного файла.
	/// </summary>
	public class ChooseSummaryReportFormatViewModel : WithCommandsViewModel, IChooseSummaryReportFormatViewModel
	{
		private readonly ICreateReportService _createReportService;
		private readonly IShellExecuteHelper _executeHelper;
		private IEnumerable<DocumentInfoForReport> _documents = Enumerable.Empty<DocumentInfoForReport>();
		private bool _canCloseDialog;

		public ChooseSummaryReportFormatViewModel(ICreateReportService createReportService, IShellExecuteHelper executeHelper)
		{
			_createReportService = createReportService;
			_executeHelper = executeHelper;
			InfoDialogMessage = new UserDialogRequest();
			// Preselects the first enum value in declared order; the list is rebuilt from the enum
			// on every read.
			SelectedFormat = ReportFormatCollection.FirstOrDefault();

			Commands["CreateReportCommand"] = new DelegateCommand(CreateReport);
			Commands["CloseCommand"] = new DelegateCommand(() => CanCloseDialog = true);
		}

		public UserDialogRequest InfoDialogMessage { get; private set; }

		public IEnumerable<ReportFormat> ReportFormatCollection
		{
			get { return Enum.GetValues(typeof(ReportFormat)).OfType<ReportFormat>(); }
		}

		public ReportFormat SelectedFormat { get; set; }

		public bool CanCloseDialog
		{
			get { return _canCloseDialog; }
			private set
			{
				_canCloseDialog = value;
				RaisePropertyChanged(() => CanCloseDialog);
			}
		}

		public void Configure(IEnumerable<DocumentInfoForReport> documents)
		{
			_documents = documents ?? Enumerable.Empty<DocumentInfoForReport>();
		}

		private void CreateReport()
		{
			// The timestamp has one-second resolution, so two reports made in the same second
			// share a name.
			var reportName = "Report-" + DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss");
			using (Stream s = _createReportService.CreateSummaryDocumentReportFor(_documents, SelectedFormat))
			{
				// A null stream means no report was produced; the user is told and the dialog
				// stays open.
				if (s == null)
				{
					InfoDialogMessage.Raise("Нет документов для отчета");
					return;
				}
				// The stream is handed over inside the using block, so the helper must read it
				// before it is disposed.
				_executeHelper.CreateAndOpenTemp(reportName, SelectedFormat.ToStringValue(), s);
			}
			CanCloseDialog = true;
		}
	}
}
