/*
 * Sets up an Irony language runtime for this grammar. The constructor stores the services, flags
 * and rows it is given. InitBaseTypeList fixes the value types the runtime works with, and
 * InitTypeConverters walks that list, so it relies on the list being filled first.
 */
using System;
using System.Collections.Generic;
using Irony.Interpreter;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types;
using Irony.Parsing;

namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime
{
    partial class Control : LanguageRuntime, IRuntimeData
    {
        private readonly IArithmeticSetup _doubleMatrixArithmeticSetup;
        private readonly bool _doubleMatrixWeak;
        public IExternalRuntime ExternalRuntime { get; private set; }
        public IGatherSource GatherSource { get; private set; }
        public List<string[]> ConditionalRows { get; private set; }
        public bool IsCrossPeriod { get; private set; }
        public Control(LanguageData language, IExternalRuntime externalRuntime,
            IGatherSource gatherSource, IArithmeticSetup arithmeticSetup, bool weak, 
            List<string[]> conditionalRows, bool isCrossPeriod)
            : base(language)
        {
            _doubleMatrixArithmeticSetup = arithmeticSetup;
            _doubleMatrixWeak = weak;
            ExternalRuntime = externalRuntime;
            GatherSource = gatherSource;
            ConditionalRows = conditionalRows;
            IsCrossPeriod = isCrossPeriod;
        }

        public override void InitBaseTypeList()
        {
            // Clearing first leaves exactly these six types, whatever the base class put there.
            this.BaseTypeSequence.Clear();            
            this.BaseTypeSequence.AddRange(new Type[] { typeof(double), typeof(int), typeof(Matrix<double, Runtime.CalculationEngine.DoubleCalculator>), typeof(bool), typeof(BooleanMatrix<Matrix<double, Runtime.CalculationEngine.DoubleCalculator>, double>), typeof(PeriodList) });
        }

        public override void InitTypeConverters()
        {
            var stringType = typeof(string);
            foreach (var type in BaseTypeSequence)
            {
                if (type == stringType)
                    continue;
                // Each listed type gets a converter to string, so a value such as int 3 or a
                // PeriodList can be turned into text.
                TypeConverters.Add(type, stringType, LanguageRuntime.ConvertAnyToString);
            }

            // The value arrives boxed as object, so it is unboxed to int before widening; a boxed
            // 3 becomes 3.0.
            TypeConverters.Add(typeof(int), typeof(double), value => (double)(int)value);
        }
    }
}
