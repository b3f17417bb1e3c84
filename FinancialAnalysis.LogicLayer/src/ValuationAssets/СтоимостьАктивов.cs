/*
 * Base class for the per-year net asset valuations. Subclasses pick which report column Значение
 * returns and may shift Год. Расчет derives СЧА and ПЧА from the report lines.
 */
using System;
using FinancialAnalysis.LogicLayer.Shared;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.ValuationAssets
{
    internal abstract class СтоимостьАктивов : БухгалтерскийОтчет5_05, ИСтоимостьАктивов
    {
        public СтоимостьАктивов(NO_BUHOTCH_1_105_00_05_05_01 файл)
            : base(файл)
        {
        }

        /// <summary>
        /// СЧА and ПЧА have private setters and are assigned only in Расчет.
        /// </summary>
        public Double СЧА { get; private set; }
        public double ПЧА { get; private set; }
        public double Строка1310
        {
            get { return строка1310; }
        }

        protected override void Расчет()
        {
            СЧА = строка1300 - строка1230 - строка1120;
            ПЧА = СЧА - Строка1310;
        }
    }
}
