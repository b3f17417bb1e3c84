/*
 * Produces random sample data for the business-activity tables. Init builds 1 to 14 records with
 * consecutive Год values counting down from a random year, and wraps them in a
 * BusinessActivityTableAdapter exposed as Adapter. The nested ДеловаяАктовность fills every field
 * from one shared, lock-guarded Random. Some nullable fields are left null, so empty cells appear
 * alongside filled ones.
 */
using System;
using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.BusinessActivity;
using LANBEREL.Utility.MVVM;
using FinancialAnalysis.LogicLayer;

namespace FinancialAnalysis.Module.Views
{
    public class DesignBusinessActivityViewModel : BaseViewModel
    {
        public DesignBusinessActivityViewModel()
        {
            Init();
        }

        public BusinessActivityTableAdapter Adapter { get; private set; }

        public void Init()
        {
            // Init draws the year and the record count from its own new Random; only the field
            // values use the shared instance.
            var random = new Random();
            // Next(1, 30) returns 1 to 29, so the starting year falls between 2001 and 2029.
            var curentYear = 2015 + random.Next(1, 30) - 15;
            // Next(1, 15) gives 1 to 14 records and never zero, so the adapter always builds at
            // least one table.
            var yearsCount = random.Next(1, 15);
            var source = new List<ИДеловаяАктовность>();
            for (var i = 0; i < yearsCount; i++)
            {
                // Years descend from curentYear without gaps, e.g. 2020, 2019, 2018 for three
                // records.
                source.Add(new ДеловаяАктовность(curentYear - i));
            }

            Adapter = new BusinessActivityTableAdapter(source);
        }


        public class ДеловаяАктовность : ИДеловаяАктовность
        {
            public ДеловаяАктовность(int год)
            {
                Год = год;
                Д1 = GenerataValue();
                Д2 = GetRandom(0, 100);
                Д3 = GenerataNullableValue();
                Д4 = GetNullableRandom(0, 100);
                Д6 = GenerataValue();
                Д7 = GenerataNullableValue();
                Д8 = GenerataNullableValue();
                Д9 = GenerataNullableValue();
                Д12 = GetNullableRandom(0, 100);
                Д19 = GenerataNullableValue();
                Д22 = GetNullableRandom(0, 100);
                Д25 = GenerataNullableValue();
                Д26 = GetNullableRandom(0, 100);
                Д27 = GenerataValue();
                Д28 = GenerataNullableValue();
                Строка1100 = GenerataValue();
                Строка1150 = GenerataValue();
                Строка1300 = GenerataValue();
                Строка1210 = GenerataValue();
                Строка1220 = GenerataValue();
                Строка1230 = GenerataValue();
                Строка1250 = GenerataValue();
                Строка1520 = GenerataValue();
            }

            /// <summary>
            /// GetRandom(1, 100) yields 1 to 99, scaled to 0.01 to 0.99, so the result is never
            /// null or zero.
            /// </summary>
            private double GenerataValue()
            {
                return GetRandom(1, 100) * 0.01;
            }

            private double? GenerataNullableValue()
            {
                // GetRandom(0, 2) returns 0 or 1, so roughly half of these values come back null.
                if (GetRandom(0,2) != 1)
                {
                    return null;
                }

                return GetRandom(1, 100) * 0.01;
            }

            private int? GetNullableRandom(int min, int max)
            {
                if (GetRandom(0, 2) != 1)
                {
                    return null;;
                }

                // The upper bound is exclusive, so (0, 100) gives 0 to 99.
                return GetRandom(min, max);
            }
            private readonly static Random _random = new Random();//В пределах одной запущенной копии приложения get_random нужен всегда один и тот же экземпляр объекта, иным образом появляется такой эффект: окно открылось с тестовыми данными -> закрылось -> открылось -> данные всегда одни и те же.
            private readonly static object _syncLock = new object();
            /// <summary>
            /// Random instance methods are not thread-safe, so every draw on the shared instance
            /// goes through the lock.
            /// </summary>
            private int GetRandom(int min, int max)
            {
                lock (_syncLock)
                { // synchronize
                    return _random.Next(min, max);
                }
            }

            public int Год { get; private set; }
            public double Д1 { get; private set; }
            public int Д2 { get; private set; }
            public double? Д3 { get; private set; }
            public int? Д4 { get; private set; }
            public double Д6 { get; private set; }
            public double? Д7 { get; private set; }
            public double? Д8 { get; private set; }
            public double? Д9 { get; private set; }
            public int? Д12 { get; private set; }
            public double? Д19 { get; private set; }
            public int? Д22 { get; private set; }
            public double? Д25 { get; private set; }
            public int? Д26 { get; private set; }
            public double Д27 { get; private set; }
            public double? Д28 { get; private set; }
            public double Строка1100 { get; private set; }
            public double Строка1150 { get; private set; }
            public double Строка1300 { get; private set; }
            public double Строка1210 { get; private set; }
            public double Строка1220 { get; private set; }
            public double Строка1230 { get; private set; }
            public double Строка1250 { get; private set; }
            public double Строка1520 { get; private set; }

            public void ДобавитьОтчетЗаПредыдущийГод(ИДеловаяАктовность заПредыдущийГод)
            {
                throw new NotSupportedException();
            }
        }

    }
}
