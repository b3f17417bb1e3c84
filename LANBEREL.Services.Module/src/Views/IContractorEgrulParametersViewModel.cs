/*
 * View-model contract for a contractor's Egrul statements, exposed as an ObservableCollection of
 * adapters with error and certificate dialogs.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    public interface IContractorEgrulParametersViewModel : IWithCommandsViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// The contractor comes through a Func, so it is read each time it is invoked, not captured
        /// at Setup. The two Action&lt;Action&gt; arguments register cancel and save handlers with
        /// the caller.
        /// </summary>
        void Setup(Func<IContractorInfo> getContractorFunc, Action<Action> addCancelAction, Action<Action> addSaveAction);
        ObservableCollection<EgrulStatementAdapter> EgrulStatements { get; }
        bool IsJuridical { get; }
        UserDialogRequest ErrorDialog { get; }
        CanCloseUserDialogRequestt CertDialogRequest { get; }
    }
}
