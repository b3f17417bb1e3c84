/*
 * Contract for picking one connection from a list. Initialize supplies the routes, a callback
 * taking the chosen connection and a cancel callback. SelectedRoute holds the current pick, and
 * the close state is signalled through INotifyCanCloseChanged.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IChooseRouteViewModel : IWithCommandsViewModel, IRegionMemberLifetime, INotifyCanCloseChanged
    {
        IEnumerable<IConnection> Routes { get; }

        IConnection SelectedRoute { get; set; }

        void Initialize(IEnumerable<IConnection> routes, Action<IConnection> selectRouteAction, Action cancelAction);
    }
}
