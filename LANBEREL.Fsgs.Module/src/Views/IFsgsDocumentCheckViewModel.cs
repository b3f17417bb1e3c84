/*
 * Contract for a check-results view with region lifetime control. It holds the control check
 * results, an error count, a flag for showing results and a flag for showing all of them.
 */
using System.Collections.Generic;
using LANBEREL.Fsgs.LogicLayer.Entities.Document;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsDocumentCheckViewModel : IWithCommandsViewModel, IRegionMemberLifetime
    {
        int ErrCount { get; }
        IEnumerable<IControlCheckResult> CheckResult { get; set; }
        /// <summary>
        /// Показывать все результаты
        /// </summary>
        bool ShowAllCheckResult { get; set; }  
        bool ShowCheckResults { get; set; }
    }
}
