/*
 * Lists the licenses of the contractor passed to ConfigureViewModel, and exposes a dialog request
 * for editing them.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.Collections.Generic;

namespace LANBEREL.Edo.Module.Views
{
    internal interface IContractorLicensesViewModel : IWithCommandsViewModel, INotifyCanCloseChanged, IRegionMemberLifetime
    {
        IEnumerable<IContractorLicense> Licenses { get; }

        CanCloseUserDialogRequestt EditDialogRequest { get; }

        void ConfigureViewModel(IContractingParty contractor);
    }
}
