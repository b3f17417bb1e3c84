/*
 * View-model contract for a contractor's financial reports. It mirrors the Egrul variant and adds
 * a dialog for choosing the financial report type.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    public interface IContractorFinParametersViewModel : IWithCommandsViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// The contractor getter and the cancel and save registration actions work as in
        /// IContractorEgrulParametersViewModel.Setup.
        /// </summary>
        void Setup(Func<IContractorInfo> getContractorFunc, Action<Action> addCancelAction, Action<Action> addSaveAction);
        ObservableCollection<FinReportAdapter> FinReports { get; }
        UserDialogRequest ErrorDialog { get; }
        CanCloseUserDialogRequestt ChooseFinTypeDialogRequest { get; }
        CanCloseUserDialogRequestt CertDialogRequest { get; }
    }
}
