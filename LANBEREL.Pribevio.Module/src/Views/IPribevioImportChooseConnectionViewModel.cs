using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Lists connections for import and reports the pick through Initialize's delegates;
    /// INotifyCanCloseChanged lets the host know when the view may be closed.
    /// </summary>
    public interface IPribevioImportChooseConnectionViewModel : IWithCommandsViewModel, IRegionMemberLifetime, INotifyCanCloseChanged
    {
        /// <summary>
        ///     Gets list of connections
        /// </summary>
        IEnumerable<IConnection> Connections { get; }

        /// <summary>
        ///     Gets or sets selected connection
        /// </summary>
        IConnection SelectedConnection { get; set; }

        /// <summary>
        ///     Initialize view model
        /// </summary>
        /// <param name="connections">List of connections</param>
        /// <param name="selectConnectionAction">Delegate to action after selection connection</param>
        /// <param name="cancelAction">Delegate to action after cancel selection</param>
        void Initialize(IEnumerable<IConnection> connections, Action<IConnection> selectConnectionAction, Action cancelAction);
    }
}
