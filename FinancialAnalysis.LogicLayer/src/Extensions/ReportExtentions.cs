/*
 * Adds an Отсутствует check that works on any object and returns the result of IsNull on it.
 */
using System;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;
using LANBEREL.Utility.Extensions;

namespace FinancialAnalysis.LogicLayer.Extensions
{
    public static class ReportExtentions
    {
        public static Boolean Отсутствует( this Object value )
        {
            return value.IsNull();
        }
    }
}
