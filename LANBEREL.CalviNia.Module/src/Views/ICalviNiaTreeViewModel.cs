/*
 * Contract for a company node in the navigation tree. SetupViewModel supplies the company and its
 * connections. The node then exposes the dirty count, busy, expansion, selection and state values,
 * context menu commands, and a settable ClearVisualForm callback. It also implements IDisposable.
 */
using System;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.CalviNia.Repository.Enums;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Infrastructure.DAL.Entities;
using System.Collections.Generic;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.CalviNia.Module.Views
{
    public interface ICalviNiaTreeViewModel : IViewModel, ICompanyConnectionInfo, IDisposable
    {
        void SetupViewModel(ICompany company, IEnumerable<IConnection> connections);

        ICommandCollection ContextMenuCommands { get; }

        long DirtyCount { get; }

        Action ClearVisualForm { get; set; }

        bool IsBusy { get; }

        ICompany Company { get; }

        bool IsCompanyMode { get; set; }

        bool IsExpanded { get; set; }

        bool IsSelected { get; }

        NavigationTreeNodes State { get; }
    }
}
