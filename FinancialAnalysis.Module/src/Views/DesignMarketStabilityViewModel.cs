/*
 * Builds sample data for design-time display of the market stability table. It creates a random
 * number of РыночнаяУстойчивость objects with consecutive descending years and random values, and
 * wraps them in a MarketStabilityTableAdapter. No real reports are read, and each construction
 * produces a different set.
 */
using System;
using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.MarketStability;
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public class DesignMarketStabilityViewModel : BaseViewModel
    {
        /// <summary>
        /// Implements ИРыночнаяУстойчивость with every У property filled once in the constructor
        /// and unchanged afterwards.
        /// </summary>
        public class РыночнаяУстойчивость : ИРыночнаяУстойчивость
        {
            public РыночнаяУстойчивость(int год)
            {
                Год = год;
                У1 = GenerataValue();
                У2 = GenerataValue();
                У3 = GenerataValue();
                У4 = GenerataValue();
                У5 = GenerataValue();
                У6 = GenerataValue();
                У7 = GenerataValue();
                У8 = GenerataValue();
                У10 = GenerataValue();
                У11 = GenerataValue();
                У12 = GenerataValue();
                У13 = GenerataValue();
                У14 = GenerataValue();
                У15 = GenerataValue();
                У16 = GenerataValue();
                У17 = GenerataValue();
                У18 = GenerataValue();
                У19 = GenerataValue();
                У20 = GenerataValue();
                У21 = GenerataValue();
                У22 = GenerataValue();
                У23 = GenerataValue();
            }

            /// <summary>
            /// Static, so every instance draws from one shared sequence; GetRandom takes the lock
            /// around each call because Random is not thread-safe.
            /// </summary>
            private static readonly Random _random = new Random();
            private static readonly object _syncLock = new object();

            private double GenerataValue()
            {
                // Next(1, 100) yields 1 to 99, so results run from 0.01 to 0.99; a draw of 42
                // gives 0.42.
                return GetRandom(1, 100)*0.01;
            }

            private double? GenerataNullableValue()
            {
                return GetRandom(0, 2) != 1 ? null : new double?(GetRandom(1, 100) * 0.01);
            }

            /// <summary>
            /// max is exclusive, as in Random.Next, so GetRandom(1, 100) never returns 100.
            /// </summary>
            private int GetRandom(int min, int max)
            {
                lock (_syncLock)
                {
                    return _random.Next(min, max);
                }
            }

            public int Год { get; private set; }
            public double У1 { get; private set; }
            public double У2 { get; private set; }
            public double У3 { get; private set; }
            public double У4 { get; private set; }
            public double У5 { get; private set; }
            public double У6 { get; private set; }
            public double У7 { get; private set; }
            public double У8 { get; private set; }
            public double У10 { get; private set; }
            public double У11 { get; private set; }
            public double У12 { get; private set; }
            public double У13 { get; private set; }
            public double У14 { get; private set; }
            public double У15 { get; private set; }
            public double У16 { get; private set; }
            public double У17 { get; private set; }
            public double У18 { get; private set; }
            public double У19 { get; private set; }
            public double У20 { get; private set; }
            public double У21 { get; private set; }
            public double У22 { get; private set; }
            public double У23 { get; private set; }
        }

        public DesignMarketStabilityViewModel()
        {
            Init();
        }

        public MarketStabilityTableAdapter Adapter { get; private set; }

        private void Init()
        {
            var random = new Random();
            // Next(1, 30) returns 1 to 29, so the newest year lands between 14 below and 14 above
            // the base constant; columnsCount is 1 to 14 because the upper bound is exclusive.
            var year = 2015 + random.Next(1, 30) - 15;
            var columnsCount = random.Next(1, 15);
            var entities = new List<ИРыночнаяУстойчивость>();

            // Years count down from the newest: year Y with 3 columns gives Y, Y-1 and Y-2. The
            // adapter sorts them again anyway.
            for (var i = 0; i < columnsCount; i++)
                entities.Add(new РыночнаяУстойчивость(year - i));

            Adapter = new MarketStabilityTableAdapter(entities);
        }
    }
}
