/*
 * Contract for a Prism region view model that gathers letter parameters, exposes commands and lets
 * the user choose one connection from a list.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IPfrLetterParamsViewModel : IWithCommandsViewModel,
                                                 IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        #region Внешние контроллы

        IEnumerable<IConnection> Connections { get; }

        /// <summary>
        /// Settable so the view can bind the user's choice among Connections.
        /// </summary>
        IConnection SelectedConnection { get; set; }

        #endregion
    }
}
