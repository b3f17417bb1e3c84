/*
 * Edits a contractor's juridical and real addresses and shows its email and site.
 * ConfigureViewModel supplies the contractor and the action run on save. IWeakEventListener lets
 * it receive events through weak event managers.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Repository.UI;
using LANBEREL.Utility.Interactions;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.MVVM;
using System;
using System.Windows;

namespace LANBEREL.Edo.Module.Views
{
    internal interface IContractorAdressesViewModel : IWithCommandsViewModel, INotifyCanCloseChanged, IRegionMemberLifetime, IWeakEventListener
    {
        IAddressBoxViewModel JuridicalAddress { get; }

        IAddressBoxViewModel RealAddress { get; }

        string Email { get; }

        string Site { get; }

        CanCloseUserDialogRequestt DialogRequest { get; }

        void ConfigureViewModel(IContractingParty contractor, Action saveAction);
    }
}
