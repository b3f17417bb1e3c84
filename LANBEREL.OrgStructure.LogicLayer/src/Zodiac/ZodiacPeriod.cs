/*
 * Stores a yearless day-and-month range; the zodiac lookup treats both ends as inclusive.
 */
using System;

namespace LANBEREL.OrgStructure.LogicLayer.Zodiac
{
    public class ZodiacPeriod
    {
        public Int32 FromDay { get; set; }
        public Int32 FromMonth { get; set; }

        public Int32 ToDay { get; set; }
        public Int32 ToMonth { get; set; }
    }
}
