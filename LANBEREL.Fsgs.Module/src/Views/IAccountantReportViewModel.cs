/*
 * Contract of the accountant report view model: a read-only file identifier and creation date as
 * text, an editable description, three dialog requests and a settable close flag, on top of
 * commands, region lifetime and navigation confirmation.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Просмотр бухгалтерского отчета: описание, идентификатор файла и дата создания.
    /// </summary>
    public interface IAccountantReportViewModel : IWithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest
    {
        string Description { get; set; }
        string FileIdentifier { get; }
        string CreationDate { get; }
        UserDialogRequest InfoDialog { get; }
        UserDialogRequest ErrorDialog { get; }
        CanCloseUserDialogRequestt DialogRequest { get; }
        bool CanCloseDialog { get; set; }
    }
}
