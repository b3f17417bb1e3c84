/*
 * Creates a view bound to a hidden-error list view model for a company. An optional module (null
 * allowed) and a set of connection identifiers narrow what it shows.
 */
using System.Collections;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;


namespace LANBEREL.Infrastructure.Interface.Services
{
    public interface IHiddenErrorListViewFactory
    {
        IView<IHiddenErrorListViewModel> CreateErrorListView(ModuleType? module, ICompany company, IEnumerable<string> connectionsIdentifiers);
    }
}
