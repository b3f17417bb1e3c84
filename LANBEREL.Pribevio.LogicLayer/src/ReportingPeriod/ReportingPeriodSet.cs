/*
 * Turns each PribevioReportingPeriodType value into two kinds of period objects, both described by
 * the string that StringValueAttribute gives for the value. PribevioReportingPeriod instances are
 * keyed by the enum value. Repository ReportingPeriod instances are keyed by that value's hash
 * code as text. Each list is built by its private property the first time it is read and then
 * returned as the same instance. As a result, AllPribevioPeriods, AllPeriods and
 * PeriodsByCondition all share one set of objects per ReportingPeriodSet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.DictionaryRepository;
using LANBEREL.Repository;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pribevio.LogicLayer.ReportingPeriod
{
    /// <summary>
    /// Builds reporting period lists from every PribevioReportingPeriodType value on first use and keeps
    /// them for the life of this instance.
    /// </summary>
    public sealed class ReportingPeriodSet : IReportingPeriodSet
    {
        private ISerializableDictionaryService _dicService;
        private List<IPribevioReportingPeriod> _pribevioPeriodsCache;
        private List<IReportingPeriod> _periodsCache;

        public ReportingPeriodSet(ISerializableDictionaryService dicService)
        {
            _dicService = dicService;
        }

        #region private properties

        //кэш для отчетных периодов ФСС
        private IEnumerable<IPribevioReportingPeriod> PribevioPeriodsCache
        {
            get
            {
                if (_pribevioPeriodsCache.IsNull())
                {
                    _pribevioPeriodsCache = new List<IPribevioReportingPeriod>();
                    // Enum.GetValues returns members sorted by underlying value, so the cached
                    // list follows that order rather than declaration order.
                    foreach (PribevioReportingPeriodType period in Enum.GetValues(typeof(PribevioReportingPeriodType)))
                    {
                        var pribevioReportingPeriod = new PribevioReportingPeriod(period, StringValueAttribute.GetStringValueFrom(period));
                        _pribevioPeriodsCache.Add(pribevioReportingPeriod);
                    }
                }
                return _pribevioPeriodsCache; 
            }
        }

        //кэш для отчетных периодов
        private IEnumerable<IReportingPeriod> PeriodsCache
        {
            get
            {
                if (_periodsCache.IsNull())
                {
                    _periodsCache = new List<IReportingPeriod>();
                    foreach (PribevioReportingPeriodType period in Enum.GetValues(typeof(PribevioReportingPeriodType)))
                    {
                        // For an int-backed enum, GetHashCode returns the underlying value itself,
                        // so a member with value 3 gets the id "3".
                        var pribevioReportingPeriod = new LANBEREL.Repository.ReportingPeriod(period.GetHashCode().ToString(), StringValueAttribute.GetStringValueFrom(period));
                        _periodsCache.Add(pribevioReportingPeriod);
                    }
                }
                return _periodsCache;
            }
        }
        #endregion

        #region IReportingPeriodSet implemetation

        /// <summary>
        /// все отчетные периоды xml ответа
        /// </summary>
        public IEnumerable<IPribevioReportingPeriod> AllPribevioPeriods 
        {
            get
            {
                return PribevioPeriodsCache;
            }
        }

        /// <summary>
        /// все отчетные периоды в виде кэша
        /// </summary>
        public IEnumerable<IReportingPeriod> AllPeriods
        {
            get
            {
                return PeriodsCache;
            }
        }

        /// <summary>
        /// множество отчетных периодов по условию
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public IEnumerable<IPribevioReportingPeriod> PeriodsByCondition(Predicate<IPribevioReportingPeriod> predicate)
        {
            // Calling this builds the cache at once if needed. Where is lazy, though, so predicate
            // runs again on each enumeration of the result, and a null predicate only throws a
            // NullReferenceException when the result is enumerated.
            return PribevioPeriodsCache.Where(p => predicate(p));
        }
        #endregion
    }
}
