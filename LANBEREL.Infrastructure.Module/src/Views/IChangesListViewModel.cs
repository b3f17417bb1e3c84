/*
 * View model contract for a changes list: Initialize takes a from-version and a to-version string,
 * News exposes the entries as strings, and IsBusy signals work in progress.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    public interface IChangesListViewModel : IViewModel, INotifyPropertyChanged, IRegionMemberLifetime, INotifyCanCloseChanged
    {
        IEnumerable<string> News { get; }

        bool IsBusy { get; }

        void Initialize(string fromVersion, string toVersion);
    }
}
