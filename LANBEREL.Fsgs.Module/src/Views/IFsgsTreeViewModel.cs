/*
 * Base contract extended by the standard and group tree view models; Initialize supplies the
 * company and its connections, and node commands are typed by NavigationTreeNodes.
 */
using System;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsTreeViewModel : IWithCommandsViewModel, ICompanyConnectionInfo, IDisposable
    {
        void Initialize(ICompany company, System.Collections.Generic.IEnumerable<Fsgs.DAL.Entities.IConnection> connections);
        ICommandCollection<NavigationTreeNodes> NodesCommands { get; }
        bool IsBusy { get; }

        /// <summary>
        /// Settable callback that the owner assigns so the tree can ask for the visual form to be
        /// cleared.
        /// </summary>
        Action ClearVisualForm { get; set; }

        ICompany Company { get; }
        bool IsCompanyMode { get; set; }


        bool IsExpanded { get; set; }
        bool IsSelected { get; }

        NavigationTreeNodes State { get; }
    }
}
