/*
 * Answers validation questions about one RSV-1 file by querying its XML through a PackFileHelper.
 * Every property reads the tree again on each access, and nothing is cached besides the loaded
 * document. The two NeedLink properties read the calendar year and let SetHaveParams resolve four
 * year-specific row paths through RSV1ValidationConstants, reducing each row to a flag. They then
 * map the four flags to a result through a fixed table.
 */
using System.Linq;
using System.Xml.Linq;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Enums;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Extensions;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Utility
{
    public class RSV1DocumentInfo
    {
        /// <summary>
        /// Created in the constructor, so a missing file fails construction with
        /// FileNotFoundException rather than failing a later property read.
        /// </summary>
        PackFileHelper _helper;
        public RSV1DocumentInfo(string path)
        {
            _helper = new PackFileHelper(path);
        }
        /// <summary>
        /// Flags are taken in the order S_114, S_110, S_144, S_140. The result is Yes for 0011,
        /// 0111, 1100, 1101 and 1111. Every other combination, including those tested explicitly,
        /// gives NotTested, and No is never returned.
        /// </summary>
        public NeedLink NeedSendWithSZV64andADV65
        {
            get
            {
                // Spaces are stripped before int.Parse, so "2 013" reads as 2013. A missing year
                // tag makes .Value throw, and non-numeric text throws FormatException.
                int year = int.Parse(_helper.GetTag(RSV1ValidationConstants.CalendarYear).Value.ToString().Replace(" ", ""));
                bool Have_S_114;
                bool Have_S_110;
                bool Have_S_144;
                bool Have_S_140;
                SetHaveParams(year, out Have_S_114, out Have_S_110, out Have_S_144, out Have_S_140);

                if (!Have_S_114 && !Have_S_110 && !Have_S_144 && Have_S_140)
                {
                    return NeedLink.NotTested;
                }
                if (!Have_S_114 && !Have_S_110 && Have_S_144 && Have_S_140)
                {
                    return NeedLink.Yes;
                }
                if (!Have_S_114 && Have_S_110 && !Have_S_144 && !Have_S_140)
                {
                    return NeedLink.NotTested;
                }
                if (!Have_S_114 && Have_S_110 && !Have_S_144 && Have_S_140)
                {
                    return NeedLink.NotTested;
                }
                if (!Have_S_114 && Have_S_110 && Have_S_144 && Have_S_140)
                {
                    return NeedLink.Yes;
                }
                if (Have_S_114 && Have_S_110 && !Have_S_144 && !Have_S_140)
                {
                    return NeedLink.Yes;
                }
                if (Have_S_114 && Have_S_110 && !Have_S_144 && Have_S_140)
                {
                    return NeedLink.Yes;
                }
                if (Have_S_114 && Have_S_110 && Have_S_144 && Have_S_140)
                {
                    return NeedLink.Yes;
                }
                return NeedLink.NotTested;
            }
        }
        /// <summary>
        /// Flags use the same order as above. The result is No for 0001 and 0011, and Yes for 0100,
        /// 0101, 0111, 1100, 1101 and 1111. Any other combination, for example 1000, gives
        /// NotTested. Among the listed cases, Yes occurs exactly when S_110 is set.
        /// </summary>
        public NeedLink NeedSendWithSZV_6_3
        {
            get
            {
                int year = int.Parse(_helper.GetTag(RSV1ValidationConstants.CalendarYear).Value.ToString().Replace(" ", ""));
                bool Have_S_114;
                bool Have_S_110;
                bool Have_S_144;
                bool Have_S_140;
                SetHaveParams(year, out Have_S_114, out Have_S_110, out Have_S_144, out Have_S_140);
                if (!Have_S_114 && !Have_S_110 && !Have_S_144 && Have_S_140)
                {
                    return NeedLink.No;
                }
                if (!Have_S_114 && !Have_S_110 && Have_S_144 && Have_S_140)
                {
                    return NeedLink.No;
                }
                if (!Have_S_114 && Have_S_110 && !Have_S_144 && !Have_S_140)
                {
                    return NeedLink.Yes;
                }
                if (!Have_S_114 && Have_S_110 && !Have_S_144 && Have_S_140)
                {
                    return NeedLink.Yes;
                }
                if (!Have_S_114 && Have_S_110 && Have_S_144 && Have_S_140)
                {
                    return NeedLink.Yes;
                }
                if (Have_S_114 && Have_S_110 && !Have_S_144 && !Have_S_140)
                {
                    return NeedLink.Yes;
                }
                if (Have_S_114 && Have_S_110 && !Have_S_144 && Have_S_140)
                {
                    return NeedLink.Yes;
                }
                if (Have_S_114 && Have_S_110 && Have_S_144 && Have_S_140)
                {
                    return NeedLink.Yes;
                }
                return NeedLink.NotTested;
            }
        }
        public bool CorrectionIsZero
        {
            get
            {
                // Compares the raw text to "000" exactly, so "0" or a padded value returns false.
                return _helper.GetTag(RSV1ValidationConstants.CorrectionNumber).With(e => e.Value.ToString()) == "000";
            }
        }
        public bool YearMoreThan2011
        {
            get
            {
                // Returns true for 2011 itself, since the test is >=. Unlike the NeedLink
                // properties, spaces are not removed before parsing.
                return int.Parse(_helper.GetTag(RSV1ValidationConstants.CalendarYear).With(e => e.Value.ToString())) >= 2011;
            }
        }
        public bool ContainsLiquidTag
        {
            get
            {
                // A missing tag yields false. Otherwise the value, with spaces removed, must equal
                // "Л" exactly.
                if(_helper.GetTag(RSV1ValidationConstants.Liquidation) == null)
                {
                    return false;
                }
                return _helper.GetTag(RSV1ValidationConstants.Liquidation).Value.Replace(" ", "").ToString() == "Л";
            }
        }
        public bool ReportingPeriodIs(string value)
        {
            return _helper.GetTag(RSV1ValidationConstants.ReportingPeriodCode).With(e => e.Value.ToString()) == value;
        }
        public bool ReportingPeriodIn(string[] values)
        {
            // An empty array gives false. Matching is exact and case-sensitive, as in
            // ReportingPeriodIs.
            return values.Contains(_helper.GetTag(RSV1ValidationConstants.ReportingPeriodCode).With(e => e.Value.ToString()));
        }
        /// <summary>
        /// Resolves the four row paths for the year and fetches all four elements before judging
        /// any of them, so a document lacking any one of them fails as a whole.
        /// </summary>
        private void SetHaveParams(int year,
            out bool Have_S_114, out bool Have_S_110,
            out bool Have_S_144, out bool Have_S_140)
        {
            XElement element_S_114 = null;
            XElement element_S_110 = null;
            XElement element_S_144 = null;
            XElement element_S_140 = null;
            // Counts the missing elements. Any non-zero count throws a plain Exception with the
            // resource message, and the caller's out flags are never set.
            var counter = 0;
            element_S_114 = _helper.GetTag(RSV1ValidationConstants.GetTagPath(year, 114));
            element_S_110 = _helper.GetTag(RSV1ValidationConstants.GetTagPath(year, 110));
            element_S_144 = _helper.GetTag(RSV1ValidationConstants.GetTagPath(year, 144));
            element_S_140 = _helper.GetTag(RSV1ValidationConstants.GetTagPath(year, 140));
            if (element_S_114 == null)
            {
                counter += 1;
            }
            if (element_S_110 == null)
            {
                counter += 1;
            }
            if (element_S_144 == null)
            {
                counter += 1;
            }
            if (element_S_140 == null)
            {
                counter += 1;
            }
            if (counter != 0)
            {
                throw new System.Exception(LANBEREL.Resources.Pfr.Text.ErrGetParamsFromDocument);
            }
            // Each flag is true only when its element holds more than one non-zero numeric line,
            // as HaveValues decides.
            Have_S_114 = element_S_114.HaveValues();
            Have_S_110 = element_S_110.HaveValues();
            Have_S_144 = element_S_144.HaveValues();
            Have_S_140 = element_S_140.HaveValues();
        }
    }
}
