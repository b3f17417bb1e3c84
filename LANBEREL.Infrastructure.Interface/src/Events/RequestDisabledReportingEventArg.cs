/*
 * Collects disabled report identifiers for the given companies; handlers each add one dictionary
 * that maps a Guid to report strings.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.Interface.Entities;
namespace LANBEREL.Infrastructure.Interface.Events
{
    public class RequestDisabledReportingEventArg
    {
        /// <summary>
        /// Dictionaries are appended and not merged, so the same Guid can appear in several of
        /// them.
        /// </summary>
        private readonly ICollection<Dictionary<Guid, IEnumerable<string>>> _disabledReports;
        public RequestDisabledReportingEventArg(IEnumerable<Guid> companiesIdentifiers)
        {
            CompaniesIdentifiers = companiesIdentifiers;
            _disabledReports = new List<Dictionary<Guid, IEnumerable<string>>>();
        }

        public IEnumerable<Guid> CompaniesIdentifiers { get; }

        public IEnumerable<Dictionary<Guid, IEnumerable<string>>> DisabledReports
        {
            get { return _disabledReports; }
        }

        public void AddDisabledReports(Dictionary<Guid, IEnumerable<string>> reports)
        {
            // The lock makes concurrent calls append one at a time, so parallel handlers do not
            // corrupt the list.
            lock (_disabledReports)
            {
                _disabledReports.Add(reports);
            }
        }
    }
}
