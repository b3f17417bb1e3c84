/*
 * Supplies design-time sample data for the rentability analysis table: a random run of consecutive
 * years, newest first, each with random values. CreateEnumerableАнализРентабельности builds the
 * list, and each nested АнализРентабельности fills its own values from one shared random source.
 */
using System;
using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.RentabilityAnalysis;
using LANBEREL.Utility;
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public class DesignRentabilityAnalysisViewModel : BaseViewModel
    {
        public DesignRentabilityAnalysisViewModel()
        {
            // The adapter is built once, at construction, from the generated rows.
            Adapter = new RentabilityAnalysisTableAdapter(CreateEnumerableАнализРентабельности());
        }

        public RentabilityAnalysisTableAdapter Adapter{get; private set;}

        public IEnumerable<ИАнализРентабельности> CreateEnumerableАнализРентабельности()
        {
            var rnd = new Random();
            // Next(1, 30) returns 1 to 29, so the newest year falls between 2001 and 2029; for
            // example, 17 gives 2015 + 17 - 15 = 2017.
            var nowYear = 2015 + rnd.Next(1, 30) - 15;
            // Between 1 and 14 rows.
            var yearLength = rnd.Next(1, 15);
            var result = new List<ИАнализРентабельности>();

            for (int i = 0; i < yearLength; i++)
            {
                // Years count down from the newest; with 2017 and three rows the years are 2017,
                // 2016 and 2015.
                result.Add(new АнализРентабельности(nowYear - i));
            }

            return result;
        }

        public class АнализРентабельности : ИАнализРентабельности
        {
            /// <summary>
            /// One generator shared by all rows, since new Random instances made in quick
            /// succession can share a time-based seed and repeat the same values. The lock
            /// serializes access because Random is not thread-safe.
            /// </summary>
            static readonly Random _random = new Random();        
            static readonly object _syncLock = new object();

            /// <summary>
            /// Fills every value at construction; from outside, each property is then read-only.
            /// </summary>
            public АнализРентабельности(int год)
            {
                Год = год;
                Р1 = GenerataValue();
                Р2 = GenerataValue();
                Р3 = GenerataNullableValue();
                Р4 = GenerataNullableValue();
                Р5 = GenerataNullableValue();
                Р6 = GenerataValue();
                Р7 = GenerataNullableValue();
                Р9 = GenerataNullableValue();
                Р10 = GenerataValue();
                Р11 = GenerataValue();
                Р12 = GenerataNullableValue();
                Р13 = GenerataNullableValue();
                Строка1100 = GenerataValue();
                Строка1300 = GenerataValue();
                Строка1400 = GenerataValue();
                Строка1600 = GenerataValue();
            }

            private Double GenerataValue()
            {
                // Random.Next excludes the upper bound, so this gives 0.01 to 0.99 in steps of
                // 0.01.
                return GetRandom(1, 100) * 0.01;
            }

            private Double? GenerataNullableValue()
            {
                // Next(0, 2) yields 0 or 1, so about half of these values are null.
                if (GetRandom(0, 2) != 1)
                    return null;
                return GetRandom(1, 100) * 0.01;
            }

            private int GetRandom(int min, int max)
            {
                lock (_syncLock)
                {
                    return _random.Next(min, max);
                }
            }

            public Int32 Год { get; private set; }
            public Double Р1 { get; private set; }
            public Double Р2 { get; private set; }
            public Double? Р3 { get; private set; }
            public Double? Р4 { get; private set; }
            public Double? Р5 { get; private set; }
            public Double Р6 { get; private set; }
            public Double? Р7 { get; private set; }
            public Double? Р9 { get; private set; }
            public Double Р10 { get; private set; }
            public Double Р11 { get; private set; }
            public Double? Р12 { get; private set; }
            public Double? Р13 { get; private set; }
            public Double Строка1100 { get; private set; }
            public Double Строка1300 { get; private set; }
            public Double Строка1400 { get; private set; }
            public Double Строка1600 { get; private set; }
            /// <summary>
            /// Design rows always throw here.
            /// </summary>
            public void ДобавитьОтчетЗаПредыдущийГод(ИАнализРентабельности заПредыдущийГод)
            {
                throw new NotSupportedException();
            }
        }

    }
}
