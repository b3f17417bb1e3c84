/*
 * Generates random sample data for the ENVD report: the view model wraps one
 * ВозможностьПереходаНаЕНВДСгенерированный in an ApplyingENVDReportTableAdapter. That object
 * builds one number indicator and four statement indicators and sets ВозможностьПрименения from
 * their five Соответствие flags. Each nested class draws from its own static Random behind its own
 * static lock, shared by all its instances.
 */
using System;
using LANBEREL.Utility.MVVM;
using FinancialAnalysis.LogicLayer.ENVD;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using LANBEREL.Infrastructure.DAL.Entities;

namespace FinancialAnalysis.Module.Views.DesignTime
{
    public class DesignApplyingENVDReportViewModel : BaseViewModel
    {
        public DesignApplyingENVDReportViewModel()
        {
            Init();
        }

        public ApplyingENVDReportTableAdapter Adapter { get; private set; }

        private void Init()
        {
            Adapter = new ApplyingENVDReportTableAdapter(new ВозможностьПереходаНаЕНВДСгенерированный());
        }

        public class ВозможностьПереходаНаЕНВДСгенерированный : ИВозможностьПримененияЕНВД
        {
            public ВозможностьПереходаНаЕНВДСгенерированный()
            {
                Компания = null;
                // Random.Next excludes its upper bound, so GetRandom(1, 31) gives 1 to 30 and the
                // year falls between 2001 (draw 1) and 2030 (draw 30).
                Год = 2015 + GetRandom(1, 31) - 15;
                // Integer mode with bounds 10 and 250 yields Факт and ДопустимоеЗначение from 10
                // to 249.
                ПоСреднейЧислиностиРаботников = new ЧислоПоказательСгенерированный(true, 10, 250);
                ПоКрупнейшимНалогоплательщикам = new ВысказываниеПоказательСгенерированный();
                ПоДолеУчастияДругихОрганизаций = new ВысказываниеПоказательСгенерированный();
                ПоПредоставлениюАрендыАЗС = new ВысказываниеПоказательСгенерированный();
                ПоСовместнойДеятельности = new ВысказываниеПоказательСгенерированный();

                // True only when all five flags are; four statement flags at one half each and the
                // number flag at just under one half make this true roughly one time in 32.
                ВозможностьПрименения = ПоСреднейЧислиностиРаботников.Соответствие &&
                                        ПоКрупнейшимНалогоплательщикам.Соответствие &&
                                        ПоДолеУчастияДругихОрганизаций.Соответствие &&
                                        ПоПредоставлениюАрендыАЗС.Соответствие &&
                                        ПоСовместнойДеятельности.Соответствие;
            }

            public ICompany Компания { get; private set; }
            public int Год { get; private set; }
            public Byte ВидДеятельности { get; private set; }
            public ИЧислоПоказатель ПоСреднейЧислиностиРаботников { get; private set; }
            public ИВысказываниеПоказатель ПоКрупнейшимНалогоплательщикам { get; private set; }
            public ИВысказываниеПоказатель ПоДолеУчастияДругихОрганизаций { get; private set; }
            public ИВысказываниеПоказатель ПоПредоставлениюАрендыАЗС { get; private set; }
            public ИВысказываниеПоказатель ПоСовместнойДеятельности { get; private set; }
            public bool ВозможностьПрименения { get; private set; }

            /// <summary>
            /// One Random per class, shared by every instance, avoids new Random objects created
            /// close together producing the same sequence.
            /// </summary>
            private static readonly Random _random = new Random();
            private static readonly object _syncLock = new object();

            public int GetRandom(int min, int max)
            {
                // Random is not safe for concurrent use, so calls are serialized on the shared
                // lock.
                lock (_syncLock) // synchronize
                {
                    return _random.Next(min, max);
                }
            }
        }
        public class ЧислоПоказательСгенерированный : ИЧислоПоказатель
        {
            public ЧислоПоказательСгенерированный(bool isUint, int minValue, int maxValue)
            {
                // In non-integer mode a fraction GetRandom(1, 100) / 1001.0 is added, between
                // 1/1001 and 99/1001, so draws of 150 and 50 give about 150.05.
                Факт = isUint ? GetRandom(minValue, maxValue) : GetRandom(minValue, maxValue) + GetRandom(1, 100) / 1001.0;
                ДопустимоеЗначение = isUint ? GetRandom(minValue, maxValue) : GetRandom(minValue, maxValue) + GetRandom(1, 100) / 1001.0;
                // Strict comparison: equal values, possible in integer mode, count as not
                // matching; for example 120 and 120 give false.
                Соответствие = Факт < ДопустимоеЗначение;
            }
            public double Факт { get; private set; }
            public double ДопустимоеЗначение { get; private set; }
            public bool Соответствие { get; private set; }

            private static readonly Random _random = new Random();
            private static readonly object _syncLock = new object();

            public int GetRandom(int min, int max)
            {
                lock (_syncLock) // synchronize
                {
                    return _random.Next(min, max);
                }
            }
        }
        public class ВысказываниеПоказательСгенерированный : ИВысказываниеПоказатель
        {
            public ВысказываниеПоказательСгенерированный()
            {
                // GetRandom(0, 2) returns 0 or 1, so each flag is true with probability one half.
                Факт = GetRandom(0, 2) == 1;
                ДопустимоеЗначение = GetRandom(0, 2) == 1;
                // Matching means both draws agree, so Соответствие is true half the time, not only
                // when both are true.
                Соответствие = Факт == ДопустимоеЗначение;
            }

            public bool Факт { get; private set; }
            public bool ДопустимоеЗначение { get; private set; }
            public bool Соответствие { get; private set; }

            private static readonly Random _random = new Random();
            private static readonly object _syncLock = new object();

            public int GetRandom(int min, int max)
            {
                lock (_syncLock) // synchronize
                {
                    return _random.Next(min, max);
                }
            }
        }
    }
}
