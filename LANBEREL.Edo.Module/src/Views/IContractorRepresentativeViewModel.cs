/*
 * Edits one contractor representative: Fio, post, email, comment and phones, with phones edited
 * through a nested dialog. ConfigureViewModel supplies the representative, the shared error info
 * and the action that receives the edited representative.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace LANBEREL.Edo.Module.Views
{
    internal interface IContractorRepresentativeViewModel : IWithCommandsViewModel, INotifyCanCloseChanged, IRegionMemberLifetime, IDataErrorInfo
    {
        string Fio { get; set; }

        string Post { get; set; }

        string Email { get; set; }

        string Comment { get; set; }

        IEnumerable<IPhoneNumberWithNote> Phones { get; }

        CanCloseUserDialogRequestt PhonesDialogRequest { get; }

        void ConfigureViewModel(IRepresentative representative, IViewModelErrorsInfo errorsInfo, Action<IRepresentative> saveAction);
    }
}
