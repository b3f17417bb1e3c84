/*
 * Holds one row for a financial stability parameter: its year, name and header, value, points, and
 * class with its header, all fixed at construction.
 */
using FinancialAnalysis.LogicLayer.FinancialStability;
using FinancialAnalysis.LogicLayer.Shared;

namespace FinancialAnalysis.Module.Views
{
    internal class ParamInfoAdapter : IParamInfoAdapter
    {
        private ИПоказательФС _info;

        /// <summary>
        /// Copies each argument into its read-only property; nothing is checked or computed.
        /// </summary>
        public ParamInfoAdapter(int year, string paramName, string paramHeader, double value, double points, КлассФС classfs, string classHeader)
        {
            Param = paramName;
            ParamHeader = paramHeader;
            Year = year;
            Value = value;
            Points = points;
            Class = classfs;
            ClassHeader = classHeader;
        }

        public string Param { get; private set; }
        public string ParamHeader { get; private set; }
        public int Year { get; private set; }
        public double Value { get; private set; }
        public double Points { get; private set; }

        public КлассФС Class { get; private set; }

        public string ClassHeader
        {
            get;
            private set;
        }
    }
}
