/*
 * Closable form picker: Init supplies the reporting infos to choose from and a close callback that
 * takes a reporting info, while Forms and SelectedForm back the list binding.
 */
using System;
using System.Collections.ObjectModel;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    public interface IPribevioChooseFormTypeViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        ObservableCollection<IPribevioReportingInfo> Forms { get; }
        IPribevioReportingInfo SelectedForm { get; set; }
        void Init(System.Collections.Generic.IEnumerable<IPribevioReportingInfo> fromsToSelect, Action<IPribevioReportingInfo> closeAction);
    }
}
