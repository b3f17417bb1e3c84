/*
 * Exposes all reporting periods, both as FSGS periods and as general IReportingPeriod values.
 * PeriodsByCondition returns the FSGS periods that satisfy a Predicate.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Repository;

namespace LANBEREL.Fsgs.LogicLayer.ReportingPeriod
{
    public interface IReportingPeriodSet
    {
        IEnumerable<IFsgsReportingPeriod> AllFsgsPeriods { get; }

        IEnumerable<IReportingPeriod> AllPeriods { get; }

        IEnumerable<IFsgsReportingPeriod> PeriodsByCondition(Predicate<IFsgsReportingPeriod> predicate);
    }
}
