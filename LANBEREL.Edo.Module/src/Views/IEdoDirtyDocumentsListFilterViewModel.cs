using System;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Filter of the list of dirty documents: a creation date range applied on top of the query
    /// of the selected connection.
    /// </summary>
    public interface IEdoDirtyDocumentsListFilterViewModel : IWithCommandsViewModel, IFilterViewModel, INavigationAware
    {
        DateTime? StartDate { get; set; }
        DateTime? EndDate { get; set; }
    }
}
