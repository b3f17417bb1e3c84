/*
 * Region-hosted, closable view model for importing a batch of documents. It can confirm navigation
 * away and lists one adapter per imported document.
 */
using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Tax.Module.Views
{
  public interface IDocumentsExpressImportViewModel :
    IViewModel,
    IRegionMemberLifetime,
    IConfirmNavigationRequest,
    INavigationAware,
    INotifyPropertyChanged,
    INotifyCanCloseChanged,
    IWithCommandsViewModel
  {
    CanCloseUserDialogRequestt DialogRequest { get; }

    IEnumerable<DocumentsExpressImportViewUtility.IImportedDocumentAdapter> ImportedDocumentsInfo { get; }

    /// <summary>
    /// Takes the document paths, a function that picks one ICompany from the candidates given to
    /// it, and a progress report.
    /// </summary>
    void SetDocumentGroupImportParams(IEnumerable<string> documentsPathes, System.Func<IEnumerable<ICompany>,ICompany> chooseCompanyFunc, IProgressReport progressReport);
    }
}
