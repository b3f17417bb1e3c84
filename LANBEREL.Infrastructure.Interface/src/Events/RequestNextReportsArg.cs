/*
 * Gathers upcoming-report information, optionally for one company; handlers append batches to a
 * list created by the parameterless constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
namespace LANBEREL.Infrastructure.Interface.Events
{
    public class RequestNextReportsArg : EventArgs
    {
        private List<INextReportingInfo> _reports;
        protected ICompany _company;

        /// <summary>
        /// Runs the parameterless constructor first, so the report list exists before the company
        /// is stored.
        /// </summary>
        public RequestNextReportsArg(ICompany company)
            : this()
        {
            _company = company;
        }

        public RequestNextReportsArg()
        {
            _reports = new List<INextReportingInfo>();
        }

        public ICompany Company
        {
            get
            {
                return _company;
            }
            set
            {
                _company = value;
            }
        }

        public IEnumerable<INextReportingInfo> Reports
        {
            // AsEnumerable returns the same list, so an enumeration started later also sees
            // reports added after this property was read.
            get { return _reports.AsEnumerable(); }
        }

        /// <summary>
        /// Appends without removing duplicates; two handlers that each add 3 items give 6.
        /// </summary>
        public void AddRange(IEnumerable<INextReportingInfo> info)
        {
            _reports.AddRange(info);
        }
    }
}
