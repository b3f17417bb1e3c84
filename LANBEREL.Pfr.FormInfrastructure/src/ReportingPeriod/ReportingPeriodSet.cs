/*
 * Supplies PFR reporting periods and general quarterly and monthly periods, building each list on
 * first access and reusing it afterwards. PfrPeriodsCache holds one PfrReportingPeriod per
 * PfrReportingPeriodType value. PeriodsCache holds one quarterly entry per PfrReportingPeriodType
 * value, followed by twelve monthly entries. Descriptions come from
 * StringValueAttribute.GetStringValueFrom. Both GetPeriodFrom overloads search PeriodsCache: one
 * maps a quarter code to the cumulative period ending in that quarter, and the other looks up a
 * month.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LANBEREL.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.FormInfrastructure.ReportingPeriod
{
    public sealed class ReportingPeriodSet : IReportingPeriodSet
    {
        #region Fields

        /// <summary>
        /// Null until PfrPeriodsCache is first read; after that, the same list and the same items
        /// are returned on every read.
        /// </summary>
        private List<IPfrReportingPeriod> _pfrPeriodsCache;
        private List<IReportingPeriod> _periodsCache;

        #endregion Fields

        #region Constructors

        public ReportingPeriodSet()
        {
            
        }

        #endregion Constructors

        #region Properties

        private IEnumerable<IPfrReportingPeriod> PfrPeriodsCache
        {
            get
            {
                if (_pfrPeriodsCache.IsNull())
                {
                    _pfrPeriodsCache = new List<IPfrReportingPeriod>();

                    foreach (PfrReportingPeriodType pfrReportingPeriodType in Enum.GetValues(typeof(PfrReportingPeriodType)))
                    {
                        var pfrPeriod = new PfrReportingPeriod(pfrReportingPeriodType, StringValueAttribute.GetStringValueFrom(pfrReportingPeriodType));
                        _pfrPeriodsCache.Add(pfrPeriod);
                    }
                }

                return _pfrPeriodsCache;
            }
        }

        private IEnumerable<IReportingPeriod> PeriodsCache
        {
            get
            {
                if (_periodsCache.IsNull())
                {
                    _periodsCache = new List<IReportingPeriod>();

                    #region Кварталы

                    foreach (PfrReportingPeriodType pfrReportingPeriodType in Enum.GetValues(typeof(PfrReportingPeriodType)))
                    {
                        // Each code is the enum value's GetHashCode text, which is the same form
                        // that GetPeriodFrom(string) compares against.
                        var period = new QuartableReportingPeriod(pfrReportingPeriodType.GetHashCode().ToString(), StringValueAttribute.GetStringValueFrom(pfrReportingPeriodType));
                        _periodsCache.Add(period);
                    }

                    #endregion

                    #region Месяцы

                    // Month codes run from "1" to "12", and names come from the current culture at
                    // the moment of first access, so later culture changes do not reach the cached
                    // names.
                    for (byte monthNum = 1; monthNum <= 12; ++monthNum)
                    {
                        var period = new LANBEREL.Repository.ReportingPeriod(monthNum.ToString(), CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(monthNum));
                        _periodsCache.Add(period);
                    }

                    #endregion
                }

                return _periodsCache;
            }
        }

        public IEnumerable<IPfrReportingPeriod> AllPfrPeriods
        {
            get { return PfrPeriodsCache; }
        }

        public IEnumerable<IPfrReportingPeriod> PeriodsByCondition(Predicate<IPfrReportingPeriod> predicate)
        {
            // Where is deferred, so the predicate runs against the cached items each time the
            // result is enumerated.
            return PfrPeriodsCache.Where(p => predicate(p));
        }

        public IEnumerable<IReportingPeriod> AllPeriods
        {
            get { return PeriodsCache; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Получение квартала
        /// </summary>
        /// <param name="quarterCode">Код квартала</param>
        /// <returns>Квартал</returns>
        public IReportingPeriod GetPeriodFrom(string quarterCode)
        {
            var quarter = ((Quarter[])System.Enum.GetValues(typeof(Quarter))).FirstOrDefault(q => q.GetHashCode().ToString() == quarterCode);
            if (quarter != null)
            {
                PfrReportingPeriodType? period = null;

                // Quarters map to cumulative periods: a code matching Quarter.Third gives
                // NineMonths and returns the quarterly entry built for NineMonths.
                switch (quarter)
                {
                    case Quarter.First:
                        period = PfrReportingPeriodType.OneQuarter;
                        break;
                    case Quarter.Second:
                        period = PfrReportingPeriodType.HalfYear;
                        break;
                    case Quarter.Third:
                        period = PfrReportingPeriodType.NineMonths;
                        break;
                    case Quarter.Fourth:
                        period = PfrReportingPeriodType.Year;
                        break;
                }

                // A Quarter member outside the four cases leaves period without a value, and the
                // method returns null.
                if (!period.HasValue)
                {
                    return null;
                }

                // The IQuartableReportingPeriod check keeps the match among quarterly entries even
                // if a monthly entry has the same code text.
                return AllPeriods.FirstOrDefault(p => p is IQuartableReportingPeriod && p.PeriodCode == period.Value.GetHashCode().ToString());
            }
            return null;
        }

        /// <summary>
        /// Получает период по номеру месяца.
        /// </summary>
        /// <param name="month">Номер месяца.</param>
        /// <returns>Период.</returns>
        public IReportingPeriod GetPeriodFrom(byte month)
        {
            // Month 3 matches code "3" and returns the entry named after the current culture's
            // third month; a month outside 1 to 12 makes First throw InvalidOperationException.
            return AllPeriods.First(p => !(p is IQuartableReportingPeriod) && (p.PeriodCode == month.ToString()));
        }

        #endregion Methods
    }
}
