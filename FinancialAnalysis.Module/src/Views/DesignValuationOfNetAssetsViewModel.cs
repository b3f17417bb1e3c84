/*
 * Supplies sample data for the net asset valuation view at design time. The constructor fills a
 * table adapter with a random run of consecutive years, each carrying random values.
 */
using FinancialAnalysis.LogicLayer.ValuationAssets;
using LANBEREL.Utility.MVVM;
using System.Collections.Generic;
using System;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// VM времени разработки для представления оценки чистых активов.
    /// </summary>
    public class DesignValuationOfNetAssetsViewModel : BaseViewModel
    {
        public ValuationOfNetAssetsTableAdapter Adapter { get; private set; }
        public DesignValuationOfNetAssetsViewModel()
        {
            Adapter = new ValuationOfNetAssetsTableAdapter(CreateEnumerableСтоимостьАктивов());
        }
        public IEnumerable<ИСтоимостьАктивов> CreateEnumerableСтоимостьАктивов()
        {
            var rand = new Random();
            // Next(1, 30) returns 1 to 29, so the start year falls between 2001 and 2029.
            int startyear = 2015
                + rand.Next(1, 30) - 15;
            // Between 1 and 14 entries are made, for startyear, startyear - 1 and so on downwards.
            int length = rand.Next(1, 15);
            var result = new List<ИСтоимостьАктивов>();
            for (int i = 0; i < length; i++)
            {
                result.Add(new СтоимостьАктивов(startyear - i));
            }
            return result;
        }
        public class СтоимостьАктивов : ИСтоимостьАктивов
        {
            public СтоимостьАктивов(int год)
            {
                Год = год;
                lock (_syncLock)
                {
                    // Next(1, 100) * 0.01 gives values from 0.01 to 0.99.
                    СЧА = _random.Next(1, 100) * 0.01;
                }
                lock (_syncLock)
                {
                    Строка1310 = _random.Next(1, 100) * 0.01;
                }
                lock (_syncLock)
                {
                    ПЧА = _random.Next(1, 100) * 0.01;
                }
            }
            public int Год { get; private set; }
            public double СЧА { get; private set; }
            public double Строка1310 { get; private set; }
            public double ПЧА { get; private set; }

            /// <summary>
            /// One generator is shared by all instances, because separate instances made in quick
            /// succession could get the same seed and repeat their values. The lock serialises
            /// access, since Random is not thread-safe.
            /// </summary>
            private static readonly Random _random = new Random();
            private static readonly object _syncLock = new object();
        }
    }
}
