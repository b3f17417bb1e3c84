using System;
using System.Collections.Generic;
using Draveno.Cyrovel.Velbevo.Reports.Templates;

namespace Draveno.Cyrovel.Velbevo.Reports.Reports
{
    /// <summary>
    /// Идентификатор отчётного периода с годом.
    /// </summary>
    public struct ReportDateIdentity : IComparable<ReportDateIdentity>
    {
        /// <summary>
        /// Создаёт идентификатор.
        /// </summary>
        /// <param name="year">Год.</param>
        /// <param name="periodType">Периодичность.</param>
        /// <param name="periodNumber">Номер идентификатора отчётного периода.</param>
        public ReportDateIdentity(int year, WsrtPeriodType periodType, int periodNumber) : this()
        {
            // The numeric value of the period type is treated as the number of periods per year,
            // so numbers run from 1 to (int)periodType.
            if (year <= 0)
            {
                throw new ArgumentOutOfRangeException("year", "Год должен быть больше 0");
            }
            if (periodNumber <= 0 || periodNumber > (int)periodType)
            {
                throw new ArgumentOutOfRangeException("periodNumber", string.Format("Номер идентификатора отчётного периода должен быть больше 0 и меньше значения типа периодичности (номер идентификатора отчётного периода {0}, значение типа периодичности {1})", periodNumber, periodType));
            }

            Year = year;
            PeriodType = periodType;
            PeriodNumber = periodNumber;
        }

        /// <summary>
        /// Возвращает год.
        /// </summary>
        public int Year { get; private set; }
        /// <summary>
        /// Возвращает периодичность.
        /// </summary>
        public WsrtPeriodType PeriodType { get; private set; }
        /// <summary>
        /// Возвращает номер отчётного периода.
        /// </summary>
        public int PeriodNumber { get; private set; }

        /// <summary>
        /// Отчётный период, предшествующий текущему.
        /// </summary>
        /// <returns></returns>
        public ReportDateIdentity GetPreviousPeriod()
        {
            // Stepping back from period 1 wraps to the last period of the previous year. For
            // example, with 4 periods a year, year 2020 period 1 becomes 2019 period 4.
            var previousPeriod = PeriodNumber - 1;
            return previousPeriod > 0 ? new ReportDateIdentity(Year, PeriodType, previousPeriod) : new ReportDateIdentity(Year - 1, PeriodType, (int) PeriodType);
        }

        /// <summary>
        /// Отчётный период, следующий за текущим.
        /// </summary>
        /// <returns></returns>
        public ReportDateIdentity GetNextPeriod()
        {
            // Stepping past the last period wraps to period 1 of the next year.
            var nextPeriod = PeriodNumber + 1;
            return nextPeriod <= (int) PeriodType ? new ReportDateIdentity(Year, PeriodType, nextPeriod) : new ReportDateIdentity(Year + 1, PeriodType, 1);
        }

        /// <summary>
        /// Сравнивает текущий идентификатор с другим.
        /// </summary>
        /// <param name="other">Идентификатор, который сравнивается с текущим.</param>
        /// <returns>
        /// Меньше нуля - this меньше, чем other. 
        /// Ноль - this равно other.
        /// Больше нуля - this больше, чем other.
        /// </returns>
        /// <exception cref="ArgumentException">Идентификаторы имеют разную периодичность.</exception>
        public int CompareTo(ReportDateIdentity other)
        {
            // Identities with different period types cannot be ordered. This method and every
            // comparison operator throw in that case.
            if (PeriodType != other.PeriodType)
            {
                throw new ArgumentException("Периодичность идентификаторов отчётных периодов должна совпадать", "other");
            }

            if (Year != other.Year)
            {
                return Year.CompareTo(other.Year);
            }

            return PeriodNumber.CompareTo(other.PeriodNumber);
        }

        /// <summary>
        /// Возвращает значение, определяющее меньше ли fst, чем snd.
        /// </summary>
        /// <param name="fst">Первый идентификтаор.</param>
        /// <param name="snd">Второй идентификатор.</param>
        /// <exception cref="ArgumentException">Идентификаторы имеют разную периодичность.</exception>
        public static bool operator <(ReportDateIdentity fst, ReportDateIdentity snd)
        {
            return fst.CompareTo(snd) < 0;
        }

        /// <summary>
        /// Возвращает значение, определяющее больше ли fst, чем snd.
        /// </summary>
        /// <param name="fst">Первый идентификтаор.</param>
        /// <param name="snd">Второй идентификатор.</param>
        /// <exception cref="ArgumentException">Идентификаторы имеют разную периодичность.</exception>
        public static bool operator >(ReportDateIdentity fst, ReportDateIdentity snd)
        {
            return fst.CompareTo(snd) > 0;
        }

        /// <summary>
        /// Возвращает значение, определяющее меньше ли либо равен fst, чем snd.
        /// </summary>
        /// <param name="fst">Первый идентификтаор.</param>
        /// <param name="snd">Второй идентификатор.</param>
        /// <exception cref="ArgumentException">Идентификаторы имеют разную периодичность.</exception>
        public static bool operator <=(ReportDateIdentity fst, ReportDateIdentity snd)
        {
            return fst.CompareTo(snd) <= 0;
        }

        /// <summary>
        /// Возвращает значение, определяющее больше ли либо равен fst, чем snd.
        /// </summary>
        /// <param name="fst">Первый идентификтаор.</param>
        /// <param name="snd">Второй идентификатор.</param>
        /// <exception cref="ArgumentException">Идентификаторы имеют разную периодичность.</exception>
        public static bool operator >=(ReportDateIdentity fst, ReportDateIdentity snd)
        {
            return fst.CompareTo(snd) >= 0;
        }

        /// <summary>
        /// Возвращает идентификаторы отчётных периодов входящих (с учётом и start и end) в диапазон start-end.
        /// </summary>
        /// <param name="start">Начальный период диапазона.</param>
        /// <param name="end">Конечный период диапазона.</param>
        public static IEnumerable<ReportDateIdentity> GetIncludedPeriods(ReportDateIdentity start, ReportDateIdentity end)
        {
            // The range is inclusive at both ends. When start is after end, the sequence is empty.
            if (start.PeriodType != end.PeriodType)
            {
                throw new ArgumentException("Периодичность начального и конечного идентификаторов отчётных периодов должна совпадать");
            }

            // This check runs lazily, so the period type mismatch above is only thrown once
            // enumeration starts.
            while (start <= end)
            {
                yield return start;
                start = start.GetNextPeriod();
            }
        }
    }
}
