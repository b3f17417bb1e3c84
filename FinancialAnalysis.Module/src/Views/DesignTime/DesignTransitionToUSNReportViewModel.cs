/*
 * Produces random sample data for the USN report: the view model wraps one
 * ВозможностьПереходаНаУСНСгенерированный in a TransitionToUSNReportTableAdapter. That object
 * creates three number indicators and thirteen statement indicators from the nested generator
 * classes, each of which draws from its own class-wide Random behind a class-wide lock.
 * ВозможностьПерехода is derived only from the thirteen statement flags; the number indicators are
 * filled but do not enter it.
 */
using System;
using LANBEREL.Utility.MVVM;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using FinancialAnalysis.LogicLayer.USN;
using LANBEREL.Infrastructure.DAL.Entities;

namespace FinancialAnalysis.Module.Views.DesignTime
{
    public class DesignTransitionToUSNReportViewModel : BaseViewModel
    {
        /// <summary>
        /// Init runs in the constructor, so Adapter is set once the object exists.
        /// </summary>
        public DesignTransitionToUSNReportViewModel()
        {
            Init();
        }

        public TransitionToUSNReportTableAdapter Adapter { get; private set; }

        private void Init()
        {
            Adapter = new TransitionToUSNReportTableAdapter(new ВозможностьПереходаНаУСНСгенерированный());
        }

        public class ВозможностьПереходаНаУСНСгенерированный : ИВозможностьПереходаНаУСН
        {
            public ВозможностьПереходаНаУСНСгенерированный()
            {
                Компания = null;
                // GetRandom(1, 31) returns 1 to 30, giving years 2001 to 2030; a draw of 16 gives
                // 2016.
                Год = 2015 + GetRandom(1, 31) - 15;
                // Non-integer mode with bounds 100000 and 250000: whole part 100000 to 249999 plus
                // a fraction below 0.1.
                ПоДоходу9Мес = new ЧислоПоказательУСНСгенерированный(false, 100000, 250000);
                // Integer mode: both values are whole numbers from 10 to 249.
                ПоСреднейЧислиностиРаботников = new ЧислоПоказательУСНСгенерированный(true, 10, 250);
                ПоОстаточнойСтоимости = new ЧислоПоказательУСНСгенерированный(false, 100000, 250000);
                ПоФилиаламПредствительствам = new ВысказываниеПоказательУСНСгенерированный();
                ПоБанковскойДеятельности = new ВысказываниеПоказательУСНСгенерированный();
                ПоПенсионномуФонду = new ВысказываниеПоказательУСНСгенерированный();
                ПоСтраховойКомпании = new ВысказываниеПоказательУСНСгенерированный();
                ПоУчастникуРынкаЦенныхБумаг = new ВысказываниеПоказательУСНСгенерированный();
                ПоПодакцизамИлиДобычиИскопаемых = new ВысказываниеПоказательУСНСгенерированный();
                ПоПроведениюАзартныхИгр = new ВысказываниеПоказательУСНСгенерированный();
                ПоУчастникамРазделаПродукции = new ВысказываниеПоказательУСНСгенерированный();
                ПоЧастнымНотариусамАдвокатам = new ВысказываниеПоказательУСНСгенерированный();
                ПоПрименениюЕСХН = new ВысказываниеПоказательУСНСгенерированный();
                ПоДоляУчастияДругихОрганизаций = new ВысказываниеПоказательУСНСгенерированный();
                ПоКазеннамБюджетнымУчреждениям = new ВысказываниеПоказательУСНСгенерированный();
                ПоИностраннымОрганизациям = new ВысказываниеПоказательУСНСгенерированный();
                // Thirteen flags ANDed, each true half the time, make ВозможностьПерехода true
                // about once in 8192 samples (2 to the 13th); ПоДоходу9Мес,
                // ПоСреднейЧислиностиРаботников and ПоОстаточнойСтоимости are not part of this
                // result.
                ВозможностьПерехода = ПоФилиаламПредствительствам.Соответствие &&
                                      ПоБанковскойДеятельности.Соответствие &&
                                      ПоПенсионномуФонду.Соответствие &&
                                      ПоСтраховойКомпании.Соответствие &&
                                      ПоУчастникуРынкаЦенныхБумаг.Соответствие &&
                                      ПоПодакцизамИлиДобычиИскопаемых.Соответствие &&
                                      ПоПроведениюАзартныхИгр.Соответствие &&
                                      ПоУчастникамРазделаПродукции.Соответствие &&
                                      ПоЧастнымНотариусамАдвокатам.Соответствие &&
                                      ПоПрименениюЕСХН.Соответствие &&
                                      ПоДоляУчастияДругихОрганизаций.Соответствие &&
                                      ПоКазеннамБюджетнымУчреждениям.Соответствие &&
                                      ПоИностраннымОрганизациям.Соответствие;

            }

            /// <summary>
            /// No company is attached to the sample, so Компания stays null.
            /// </summary>
            public ICompany Компания { get; private set; }
            public int Год { get; private set; }
            public ИЧислоПоказатель ПоДоходу9Мес { get; private set; }
            public ИЧислоПоказатель ПоСреднейЧислиностиРаботников { get; private set; }
            public ИЧислоПоказатель ПоОстаточнойСтоимости { get; private set; }
            public ИВысказываниеПоказатель ПоФилиаламПредствительствам { get; private set; }
            public ИВысказываниеПоказатель ПоБанковскойДеятельности { get; private set; }
            public ИВысказываниеПоказатель ПоПенсионномуФонду { get; private set; }
            public ИВысказываниеПоказатель ПоСтраховойКомпании { get; private set; }
            public ИВысказываниеПоказатель ПоУчастникуРынкаЦенныхБумаг { get; private set; }
            public ИВысказываниеПоказатель ПоПодакцизамИлиДобычиИскопаемых { get; private set; }
            public ИВысказываниеПоказатель ПоПроведениюАзартныхИгр { get; private set; }
            public ИВысказываниеПоказатель ПоУчастникамРазделаПродукции { get; private set; }
            public ИВысказываниеПоказатель ПоЧастнымНотариусамАдвокатам { get; private set; }
            public ИВысказываниеПоказатель ПоПрименениюЕСХН { get; private set; }
            public ИВысказываниеПоказатель ПоДоляУчастияДругихОрганизаций { get; private set; }
            public ИВысказываниеПоказатель ПоКазеннамБюджетнымУчреждениям { get; private set; }
            public ИВысказываниеПоказатель ПоИностраннымОрганизациям { get; private set; }
            public bool ВозможностьПерехода { get; private set; }

            /// <summary>
            /// Shared by all instances of this class only; the other nested generators keep
            /// separate Random objects.
            /// </summary>
            private static readonly Random _random = new Random();
            private static readonly object _syncLock = new object();

            /// <summary>
            /// Returns min up to max minus one; with min equal to max Random.Next returns min, and
            /// min greater than max throws.
            /// </summary>
            public int GetRandom(int min, int max)
            {
                lock (_syncLock) // synchronize
                {
                    return _random.Next(min, max);
                }
            }
        }
        public class ЧислоПоказательУСНСгенерированный : ИЧислоПоказатель
        {
            public ЧислоПоказательУСНСгенерированный(bool isUint, int minValue, int maxValue)
            {
                // Each value takes either one integer draw or an integer draw plus GetRandom(1,
                // 100) / 1001.0; draws 200000 and 10 give about 200000.01.
                Факт = isUint ? GetRandom(minValue, maxValue) : GetRandom(minValue, maxValue) + GetRandom(1, 100) / 1001.0;
                ДопустимоеЗначение = isUint ? GetRandom(minValue, maxValue) : GetRandom(minValue, maxValue) + GetRandom(1, 100) / 1001.0;
                // Matching needs Факт strictly below ДопустимоеЗначение; ties, which integer mode
                // can produce, give false.
                Соответствие = Факт < ДопустимоеЗначение;
            }
            public double Факт { get; private set; }
            public double ДопустимоеЗначение { get; private set; }
            public bool Соответствие { get; private set; }

            private static readonly Random _random = new Random();
            private static readonly object _syncLock = new object();

            public int GetRandom(int min, int max)
            {
                // Serializes access because Random is not built for concurrent calls from several
                // threads.
                lock (_syncLock) // synchronize
                {
                    return _random.Next(min, max);
                }
            }
        }
        public class ВысказываниеПоказательУСНСгенерированный : ИВысказываниеПоказатель
        {
            public ВысказываниеПоказательУСНСгенерированный()
            {
                // 0 or 1 per draw; a 1 means true.
                Факт = GetRandom(0, 2) == 1;
                ДопустимоеЗначение = GetRandom(0, 2) == 1;
                // True when both draws agree, whether both true or both false.
                Соответствие = Факт == ДопустимоеЗначение;
            }

            public bool Факт { get; private set; }
            public bool ДопустимоеЗначение { get; private set; }
            public bool Соответствие { get; private set; }

            private static readonly Random _random = new Random();
            private static readonly object _syncLock = new object();

            public int GetRandom(int min, int max)
            {
                // Each class locks only its own object, so different generator classes can draw at
                // the same time.
                lock (_syncLock) // synchronize
                {
                    return _random.Next(min, max);
                }
            }
        }
    }
}
