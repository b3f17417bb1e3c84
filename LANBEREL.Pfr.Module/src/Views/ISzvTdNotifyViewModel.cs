/*
 * Contract for a closable notification view model with commands, a do-not-show-again choice and a
 * list of connections.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.MVVM;
using System.Collections.Generic;
using LANBEREL.Utility.Interactions;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.Module.Views
{
    public interface ISzvTdNotifyViewModel : IWithCommandsViewModel, IRegionMemberLifetime, INotifyCanCloseChanged
    {
        bool NotShowAgain { get; set; }
        /// <summary>
        /// A settable List, so the caller can assign the connections before display.
        /// </summary>
        List<IConnection> ConnectionWithoutEtcConnect { get; set; }
    }
}
