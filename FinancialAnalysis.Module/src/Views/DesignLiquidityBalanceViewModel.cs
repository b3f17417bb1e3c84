/*
 * Design-time view model that fills a LiquidityBalanceAdapter with random yearly liquidity
 * records. Init picks a newest year and a record count, then creates one record per year counting
 * down. Each record draws its eight values from a shared random source.
 */
namespace FinancialAnalysis.Module.Views
{
    using LANBEREL.Utility.MVVM;
    using FinancialAnalysis.LogicLayer.LiquidityBalanceAndSolvency;
    using System.Collections.Generic;
    using System;

    public class DesignLiquidityBalanceViewModel : BaseViewModel
    {
        public DesignLiquidityBalanceViewModel()
        {
            Init();
        }

        public LiquidityBalanceAdapter Adapter { get; private set; }

        private void Init()
        {
            Random r = new Random();
            // Next(1, 30) yields 1 to 29, so the newest year falls between 2001 and 2029; Next(1,
            // 15) below yields 1 to 14 records.
            int БольшийГод = (2015 + r.Next(1, 30) - 15);
            int Количество = r.Next(1, 15);

            var лб = new List<ИЛиквидностьБаланса>();

            for (int i = 0; i < Количество; i++)
            {
                // Years run downward from БольшийГод, for example 2020, 2019 and 2018 for three
                // records.
                лб.Add(new ЛиквидностьБаланса(БольшийГод - i));
            }

            Adapter = new LiquidityBalanceAdapter(лб);
        }

        public class ЛиквидностьБаланса : ИЛиквидностьБаланса
        {
            /// <summary>
            /// One Random for all records, guarded by _syncLock because Random is not thread-safe.
            /// </summary>
            private static readonly Random _random = new Random();
            private static readonly object _syncLock = new object();
            
            public ЛиквидностьБаланса(int год)
            {
                Год = год;

                А1 = GenerataValue();
                А2 = GenerataValue();
                А3 = GenerataValue();
                А4 = GenerataValue();

                П1 = GenerataValue();
                П2 = GenerataValue();
                П3 = GenerataValue();
                П4 = GenerataValue();
            }

            public int Год { get; private set; }

            public double А1 { get; private set; }

            public double А2 { get; private set; }

            public double А3 { get; private set; }

            public double А4 { get; private set; }

            public double П1 { get; private set; }

            public double П2 { get; private set; }

            public double П3 { get; private set; }

            public double П4 { get; private set; }

            private double GenerataValue()
            {
                // Next(1, 100) returns 1 to 99, giving values from 0.01 to 0.99 in steps of 0.01.
                return this.GetRandom(1, 100) * 0.01;
            }

            private double? GenerataNullableValue()
            {
                if(this.GetRandom(0, 1) != 1)
                {
                    return null;
                }

                return this.GetRandom(1, 100) * 0.01;
            }

            private int GetRandom(int min, int max)
            {
                lock (_syncLock)
                {
                    return _random.Next(min, max);
                }
            }
        }
    }
}
