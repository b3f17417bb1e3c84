/*
 * Answers a period query for the grammar runtime from a year and a period number fixed at
 * construction. Only GetCurrentPeriod returns data; each value and range lookup throws
 * NotSupportedException, so the object fits only expressions that ask nothing but the current
 * period. The year is stored alongside the period number.
 */
using System.Collections.Generic;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types;

namespace Draveno.Cyrovel.Velbevo.Reports
{
    internal class PeriodCheckSource: IExternalRuntime
    {
        private int _year;
        private int _periodNumber;

        /// <summary>
        /// Keeps only the last two decimal digits of the period number: for example, 1207 % 100
        /// gives 7 and 45 gives 45.
        /// </summary>
        public int GetCurrentPeriod
        {
            get { return _periodNumber % 100; }
        }

        public RawMatrix<double> GetCurrentValues(int section, ValueList rows, ValueList columns, List<ValueList> specifics, List<string[]> conditionalRows, bool isCrossPeriod)
        {
            throw new System.NotSupportedException();
        }

        public RawMatrix<double> GetPreviousValues(int section, ValueList rows, ValueList columns, List<ValueList> specifics, List<string[]> conditionalRows)
        {
            throw new System.NotSupportedException();
        }

        public List<string> GetRange(CoordSelector coordSelector, int section, string fromValue, string toValue)
        {
            throw new System.NotSupportedException();
        }

        public List<string> GetFullRange(CoordSelector coordSelector, int section)
        {
            throw new System.NotSupportedException();
        }

        public PeriodCheckSource(int year, int periodNumber)
        {
            _year = year;
            _periodNumber = periodNumber;
        }
    }
}
