/*
 * View model for connection import parameters. Initialize sets it up for one company, AddAll acts
 * on the whole set, and RoutesCount reports how many routes there are.
 */
using LANBEREL.Utility.MVVM;
using System.ComponentModel;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.ControlViews
{
    public interface IConnectionImportParamsViewModel : IViewModel, INotifyPropertyChanged
    {
        void AddAll();
        void Initialize(ICompany company);
        int RoutesCount { get; }
    }
}
