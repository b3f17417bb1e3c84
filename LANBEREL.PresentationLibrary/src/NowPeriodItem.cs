/*
 * Period item whose FromDate and ToDate both return today's date at midnight, recomputed on each
 * read.
 */
using System;

namespace LANBEREL.PresentationLibrary
{
    public class NowPeriodItem: IPeriodItem
    {
        public string Description { get; set; }

        public DateTime? FromDate
        {
            get { return DateTime.Today; }
        }

        public DateTime? ToDate
        {
            get { return DateTime.Today; }
        }
    }
}
