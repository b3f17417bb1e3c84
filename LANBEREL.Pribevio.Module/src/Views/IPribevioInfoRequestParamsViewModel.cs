using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Collects the connection and the form type for an information request; SelectedForm is
    /// nullable, so null means no form has been chosen yet.
    /// </summary>
    public interface IPribevioInfoRequestParamsViewModel : IWithCommandsViewModel, IRegionMemberLifetime, INavigationAware
    {
        /// <summary>
        ///     Gets request to close the view
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        ///     Gets request on error
        /// </summary>
        UserDialogRequest ErrorRequest { get; }

        /// <summary>
        ///     Gets list of connections
        /// </summary>
        IEnumerable<IConnection> Connections { get; }

        /// <summary>
        ///     Gets or sets selected connection
        /// </summary>
        IConnection SelectedConnection { get; set; }

        /// <summary>
        ///     Gets list of forms
        /// </summary>
        IEnumerable<FormType> Forms { get; }

        /// <summary>
        ///     Gets or sets selected form
        /// </summary>
        FormType? SelectedForm { get; set; }
    }
}
