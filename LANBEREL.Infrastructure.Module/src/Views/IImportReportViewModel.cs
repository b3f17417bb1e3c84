/*
 * Declares the contract for the report import window's view model: the reports queued for import,
 * the page size for that list, and the dialog requests for removing one or several reports,
 * confirming, closing the window and closing a second, inner dialog. It also takes part in Prism
 * region navigation, so the view can be asked to confirm before leaving.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Module.Views.ImportReportViewUtility;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
	/// ViewModel окна импорта отчетов
  /// </summary>
	public interface IImportReportViewModel :IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, IRegionMemberLifetime,IConfirmNavigationRequest,INavigationAware
	{
    /// <summary>
    /// Отчеты добавленные для импорта
    /// </summary>
	  IEnumerable<IDocImportInfoAdapter> ReportsToImport{ get; }
    /// <summary>
    /// Запрос закрытия окна
    /// </summary>
	CanCloseUserDialogRequestt DialogRequest { get; }
    /// <summary>
    /// Запрос диалога об удалении отчета из списка для импорта
    /// </summary>
	UserDialogRequest RemoveDocumentUserRequest { get; }
    /// <summary>
    /// Запрос диалога об удалении отчетов из списка для импорта
    /// </summary>
		UserDialogRequest RemoveDocumentsUserRequest { get; }
    /// <summary>
    /// Реззультат запроса диалога
    /// </summary>
		UserDialogRequest ConfirmDialog { get; }
	  /// <summary>
	  /// Запрос закрытия второго диалога
	  /// </summary>
	  CanCloseUserDialogRequestt DialogRequestForInner { get; }




    /// <summary>
    /// Read-only text for the view; a binding sees new values only when the implementation raises
    /// PropertyChanged for it.
    /// </summary>
    string CheckText { get; }

    /// <summary>
    ///   Записей на странице
    /// </summary>
    int ItemsPerPage { get; set; }
  }
}
