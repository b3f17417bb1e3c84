using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;


namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Exchange list view model; its dialogs confirm actions, report errors and information, and
    /// warn when POPD is disabled.
    /// </summary>
    public interface IPfrExchangeViewModel : IViewModel, INotifyPropertyChanged, 
        IWithCommandsViewModel, INavigationAware,IRegionMemberLifetime, INotifyCanCloseChanged
    {
        /// <summary>
        /// Диалоговое окно подтверждения действия с пользователем
        /// Возвращает UserConfirmationRequest
        /// </summary>
        UserDialogRequest ConfirmUserRequest { get; }
        
        /// <summary>
        /// Возвращает UserConfirmationRequest
        /// </summary>
        UserDialogRequest ErrorRequest { get; }
        
        /// <summary>
        /// Возвращает UserConfirmationRequest
        /// </summary>
        UserDialogRequest InformationRequest { get; }

        /// <summary>
        /// Диалоговое окно с предупреждением, что необходимо включить ПОПД
        /// </summary>
        UserDialogRequest DisabledPOPDErrorDialog { get; }
        
        /// <summary>
        /// Documents of the current exchange.
        /// </summary>
        IEnumerable<IDocument> Documents { get; }

        bool IsBusy { get; }

        /// <summary>
        /// Tells whether some documents cannot be opened.
        /// </summary>
        bool HasNotOpeningDocuments { get; }
         

    }

}
