/*
 * Contract for the document unloading filter dialog: Configure supplies the connection and routes,
 * a form is chosen from FormsCollection into SelectedForm, IsXml is a settable switch, and
 * DialogRequest drives the dialog.
 */
using LANBEREL.FormInfrastructure;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.Collections.Generic;
using System.ComponentModel;

namespace LANBEREL.Tax.Module.Views
{
    public interface IUnloadDocumentsFilterViewModel : IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, INotifyCanCloseChanged
    {
        CanCloseUserDialogRequestt DialogRequest { get; }

        void Configure(IConnection connection, IEnumerable<ITaxRoute> routes);

        IEnumerable<ITaxReportingInfo> FormsCollection { get; }
        ITaxReportingInfo SelectedForm { get; set; }
        bool IsXml { get; set; }
    }
}
