/*
 * Turns two enums into lists of reporting periods. AllFsgsPeriods pairs every ReportPeriodType
 * value with the text of its description attribute, and AllPeriods pairs every Periods value with
 * its string value and description. PeriodsByCondition filters the first list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Repository;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Fsgs.LogicLayer.ReportingPeriod
{
    /// <summary>
    /// Reporting periods of the statistics module: the period types of the forms, and the coded
    /// periods (<see cref="Periods"/>) documents carry in their PeriodCode. Built once per instance.
    /// </summary>
    public sealed class ReportingPeriodSet : IReportingPeriodSet
    {
        private List<IFsgsReportingPeriod> _fsgsPeriodsCache;
        private List<IReportingPeriod> _periodsCache;

        public IEnumerable<IFsgsReportingPeriod> AllFsgsPeriods
        {
            get
            {
                // The list is built on the first read and stored, so later reads return the same
                // list object, with one entry per value that Enum.GetValues yields.
                return _fsgsPeriodsCache ?? (_fsgsPeriodsCache = Enum.GetValues(typeof(ReportPeriodType)).Cast<ReportPeriodType>()
                    .Select(p => (IFsgsReportingPeriod)new FsgsReportingPeriod(p, EnumDescriptionAttribute.GetEnumDescriptionFrom(p)))
                    .ToList());
            }
        }

        public IEnumerable<IReportingPeriod> AllPeriods
        {
            get
            {
                // Each entry pairs the member's string value with its description, and the list is
                // cached the same way as the one above.
                return _periodsCache ?? (_periodsCache = Enum.GetValues(typeof(Periods)).Cast<Periods>()
                    .Select(p => (IReportingPeriod)new LANBEREL.Repository.ReportingPeriod(p.ToStringValue(), p.ToDescription()))
                    .ToList());
            }
        }

        public IEnumerable<IFsgsReportingPeriod> PeriodsByCondition(Predicate<IFsgsReportingPeriod> predicate)
        {
            // The cached list is built at call time if it does not exist yet, but the predicate
            // runs only when the result is enumerated, and again on each enumeration.
            return AllFsgsPeriods.Where(p => predicate(p));
        }

        private sealed class FsgsReportingPeriod : IFsgsReportingPeriod
        {
            public FsgsReportingPeriod(ReportPeriodType periodType, string description)
            {
                PeriodType = periodType;
                Description = description;
            }

            public ReportPeriodType PeriodType { get; private set; }

            public string Description { get; private set; }
        }
    }
}
