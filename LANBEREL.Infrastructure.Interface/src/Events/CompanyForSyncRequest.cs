using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Compoosite presentation event core functionality class for sync request
    /// </summary>
    public class CompanyForSyncRequest : CompositePresentationEvent<CompanyForSyncRequest>
    {
        /// <summary>
        /// Company for sync
        /// </summary>
        public ICompany Company { get; set; }

        /// <summary>
        /// Companys edit data
        /// </summary>
        public bool HasUnsavedChanges { get; set; }
    }
}
