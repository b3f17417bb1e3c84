/*
 * Per-company counters keyed by a generic counter type, read as a long value and changed one step
 * at a time up or down.
 */
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.ReportingStatistic
{
    public interface IReportingCounters<TCounter>
    {
        long GetCounter(ICompany company, TCounter counter);
        void IncrementCounter(ICompany company, TCounter counter);
        void DecrementCounter(ICompany company, TCounter counter);
    }
}
