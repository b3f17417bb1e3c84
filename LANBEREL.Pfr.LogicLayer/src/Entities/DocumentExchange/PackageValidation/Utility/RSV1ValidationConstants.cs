/*
 * Maps an RSV-1 row number and reporting year to the XML path of that row, and names the single
 * tags that RSV1DocumentInfo reads. The static constructor fills TagPathSet with TagMap keys, each
 * pairing a year predicate with a row predicate. GetTagPath scans those entries for the first one
 * whose two predicates both accept the inputs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Utility
{
    /// <summary>
    /// Holds two predicates and nothing else. Here it is used only as a dictionary key, and
    /// matching goes through its methods rather than through key equality.
    /// </summary>
    public struct TagMap
    {
        Predicate<int> _stringNumberCondition;
        Predicate<int> _yearCondition;
        public TagMap(Predicate<int> yearCond, Predicate<int> stringNumberCond)
        {
            _yearCondition = yearCond;
            _stringNumberCondition = stringNumberCond;
        }
        public bool YearCorrect(int year)
        {
            return _yearCondition(year);
        }
        public bool StringNumCorrect(int sNum)
        {
            return _stringNumberCondition(sNum);
        }
    }
    public static class RSV1ValidationConstants
    {
        /// <summary>
        /// The year ranges are below 2012, exactly 2012, and 2013 upward, which together cover
        /// every int. Each range lists rows 110, 114, 144 and 140, so any of those four rows
        /// resolves for any year.
        /// </summary>
        static RSV1ValidationConstants()
        {
            TagPathSet = new Dictionary<TagMap, string>();
            #region 2011
            TagPathSet.Add(new TagMap(y => y < 2012, n => n == 110), 
                "НачисленоСначалаРасчетногоПериода/ВсегоСначалаРасчетногоПериода");
            TagPathSet.Add(new TagMap(y => y < 2012, n => n == 114), 
                "НачисленоСначалаРасчетногоПериода/ПоследниеТриМесяцаИтого");
            TagPathSet.Add(new TagMap(y => y < 2012, n => n == 144), 
                "УплаченоСначалаРасчетногоПериода/ПоследниеТриМесяцаИтого");
            TagPathSet.Add(new TagMap(y => y < 2012, n => n == 140), 
                "УплаченоСначалаРасчетногоПериода/ВсегоСначалаРасчетногоПериода");
            #endregion
            #region 2012
            TagPathSet.Add(new TagMap(y => y == 2012, n => n == 110), 
                "НачисленоСначалаРасчетногоПериода2012/ВсегоСначалаРасчетногоПериода2012");
            TagPathSet.Add(new TagMap(y => y == 2012, n => n == 114), 
                "НачисленоСначалаРасчетногоПериода2012/ПоследниеТриМесяцаИтого2012");
            TagPathSet.Add(new TagMap(y => y == 2012, n => n == 144), 
                "УплаченоСначалаРасчетногоПериода2012/ПоследниеТриМесяцаИтого2012");
            TagPathSet.Add(new TagMap(y => y == 2012, n => n == 140), 
                "УплаченоСначалаРасчетногоПериода2012/ВсегоСначалаРасчетногоПериода2012");
            #endregion
            #region 2013
            TagPathSet.Add(new TagMap(y => y >= 2013, n => n == 110), 
                "НачисленоСначалаРасчетногоПериода2013/ВсегоСначалаРасчетногоПериода2013");
            TagPathSet.Add(new TagMap(y => y >= 2013, n => n == 114), 
                "НачисленоСначалаРасчетногоПериода2013/ПоследниеТриМесяцаИтого2013");
            TagPathSet.Add(new TagMap(y => y >= 2013, n => n == 144), 
                "УплаченоСначалаРасчетногоПериода2013/ПоследниеТриМесяцаИтого2013");
            TagPathSet.Add(new TagMap(y => y >= 2013, n => n == 140), 
                "УплаченоСначалаРасчетногоПериода2013/ВсегоСначалаРасчетногоПериода2013");
            #endregion
        }
        /// <summary>
        /// These are mutable static fields, not constants. Each holds a single tag name that is
        /// passed to PackFileHelper.GetTag.
        /// </summary>
        public static string CorrectionNumber = "НомерКорректировки";
        public static string ReportingPeriodCode = "КодОтчетногоПериода";
        public static string CalendarYear = "КалендарныйГод";
        public static string Liquidation = "ПрекращениеДеятельности";
        public static Dictionary<TagMap, string> TagPathSet { get; private set; }
        /// <summary>
        /// Returns null when no entry matches, which happens for any row outside 110, 114, 144 and
        /// 140. Example: year 2014 with row 144 skips the two earlier ranges and returns
        /// "УплаченоСначалаРасчетногоПериода2013/ПоследниеТриМесяцаИтого2013".
        /// </summary>
        public static string GetTagPath(int year, int strNumber)
        {
            return TagPathSet.FirstOrDefault(d =>
                d.Key.YearCorrect(year) &&
                d.Key.StringNumCorrect(strNumber)
            ).Value;
        }
    }
}
