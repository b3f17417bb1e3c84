/*
 * Declares a view model for an error list. It holds the full Messages list, a settable page of
 * messages, a page size, a busy flag and the dialog request that closes the hosting dialog.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;


namespace LANBEREL.Infrastructure.Interface.Services
{
    public interface IHiddenErrorListViewModel : IViewModel, INotifyPropertyChanged
    {
        CanCloseUserDialogRequestt DialogRequest { get; }

        List<IMessageInfo> Messages { get; }

        IEnumerable PageMessages { get; set; }

        bool IsBusy { get; }

        int ItemsPerPage { get; set; }
    }
}
