/*
 * Wraps 2014 section-2 calculation objects in read-only views that lead down to one numeric value.
 * Раздел2Тип turns each Раздел_2_1 entry into a Подраздел1Тип. Its Строка200 follows the nested
 * members to РасчетСумм and wraps that in a Строка200Тип, whose Графа3 returns a sum as a double.
 * Every level keeps the object given to its constructor and builds the next level on each read.
 */
namespace LANBEREL.Pfr.LogicLayer.Entities.RSV2014
{
    using System;
    using System.Linq;
    using LANBEREL.Utility.Extensions;

    /// <remarks/>
    public class Раздел2Тип
    {
        /// <summary>
        /// The parameterless constructor leaves this null, and Подраздел1 reads a member of it
        /// directly, so that getter needs an instance made by the other constructor.
        /// </summary>
        private Entities.RSV.ТипРаздел2РасчетПоТарифуДопТарифу2014 _типРаздел2РасчетПоТарифуДопТарифу2014;
        /// <remarks/>
        public Раздел2Тип()
        {
        }

        /// <remarks/>
        public Раздел2Тип(Entities.RSV.ТипРаздел2РасчетПоТарифуДопТарифу2014 типРаздел2РасчетПоТарифуДопТарифу2014)
        {
            _типРаздел2РасчетПоТарифуДопТарифу2014 = типРаздел2РасчетПоТарифуДопТарифу2014;
        }

        /// <remarks/>
        public Подраздел1Тип[] Подраздел1
        {
            get
            {
                // Two entries in Раздел_2_1 yield a two-element array holding one Подраздел1Тип
                // per entry, in the same order.
                return _типРаздел2РасчетПоТарифуДопТарифу2014.Раздел_2_1.With(n3 => n3.Select(x => new Подраздел1Тип(x)).ToArray());
            }
        }

        /// <remarks/>
        public class Подраздел1Тип
        {
            private Entities.RSV.ТипРасчетСтраховыхВзносовПоУстановленномуТарифу2014 _типРасчетСтраховыхВзносовПоУстановленномуТарифу2014;

            /// <remarks/>
            public Подраздел1Тип(Entities.RSV.ТипРасчетСтраховыхВзносовПоУстановленномуТарифу2014 типРасчетСтраховыхВзносовПоУстановленномуТарифу2014)
            {
                _типРасчетСтраховыхВзносовПоУстановленномуТарифу2014 = типРасчетСтраховыхВзносовПоУстановленномуТарифу2014;
            }

            /// <remarks/>
            public Строка200Тип Строка200
            {
                get
                {
                    // Steps through four levels with With. When the last step runs it builds a new
                    // Строка200Тип, so two reads do not return the same object.
                    return
                        _типРасчетСтраховыхВзносовПоУстановленномуТарифу2014
                        .With(n1 =>
                            n1.НаОбязательноеПенсионноеСтрахование2014
                            .With(n2 =>
                                n2.СуммаВыплатИвознагражденийОПС
                                .With(n3 =>
                                    n3.РасчетСумм
                                    .With(x =>
                                        new Строка200Тип(x)))));
                }
            }

            /// <remarks/>
            public class Строка200Тип
            {
                private Entities.RSV.ТипРасчетСумм2014 _типРасчетСумм2014;

                /// <remarks/>
                public Строка200Тип(Entities.RSV.ТипРасчетСумм2014 типРасчетСумм2014)
                {
                    _типРасчетСумм2014 = типРасчетСумм2014;
                }

                /// <remarks/>
                public double Графа3
                {
                    get
                    {
                        // The conversion runs on each read and nothing is cached, so later changes
                        // to the wrapped object show up here.
                        return Convert.ToDouble(_типРасчетСумм2014.СуммаВсегоСначалаРасчетногоПериода);
                    }
                }
            }
        }
    }
}
