/*
 * Period item measured back from today: each bound subtracts its months, then its days, from
 * DateTime.Today on every read. For example, FromMonths 1 with zero ToMonths and ToDays spans one
 * month ago through today.
 */
using System;

namespace LANBEREL.PresentationLibrary
{
    public class RangePeriodItem: IPeriodItem
    {
        public string Description { get; set; }

        public int FromDays { get; set; }

        public int ToDays { get; set; }

        public int FromMonths { get; set; }

        public int ToMonths { get; set; }

        public DateTime? FromDate
        {
            get
            {
                DateTime dt = DateTime.Today;

                // AddMonths clamps to the target month's last day, so the 31st minus one month in
                // a 30-day month gives the 30th.
                dt = dt.AddMonths(-FromMonths);

                return dt.AddDays(-FromDays);
            }
        }

        public DateTime? ToDate
        {
            get
            {
                DateTime dt = DateTime.Today;

                dt = dt.AddMonths(-ToMonths);

                // ToMonths and ToDays both move back.
                return dt.AddDays(-ToDays);
            }
        }
    }
}
