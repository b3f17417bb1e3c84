/*
 * Describes one company's tree node. SetupViewModel supplies the company and its connections,
 * after which the node exposes its dirty count, state, context menu commands and busy flag.
 */
namespace LANBEREL.Talrefen.Module.Views
{
    using System;
    using System.Collections.Generic;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Infrastructure.Interface.Entities;
    using LANBEREL.Talrefen.DAL.Entities;
    using LANBEREL.Talrefen.Repository.Enums;
    using LANBEREL.Utility.MVVM;
    using LANBEREL.Utility.WPF;

    /// <summary>
    /// Tree node for one company's TALREFEN section; it is disposable, so a replaced tree must be
    /// disposed.
    /// </summary>
    public interface ITalrefenTreeViewModel : IViewModel, ICompanyConnectionInfo, IDisposable
    {
        void SetupViewModel(ICompany company, IEnumerable<IConnection> connections);

        ICommandCollection ContextMenuCommands { get; }

        /// <summary>
        /// new hides the same-named member of a base interface; callers typed as this interface see
        /// this declaration, and an implementing class must satisfy both.
        /// </summary>
        new ICompany Company { get; }

        bool IsCompanyMode { get; set; }

        long DirtyCount { get; }

        new bool IsExpanded { get; set; }

        new bool IsSelected { get; }

        new NavigationTreeNodes State { get; }

        Action ClearVisualForm { get; set; }

        new bool IsBusy { get; }
    }
}
