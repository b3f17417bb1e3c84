/*
 * Builds a report file name from a form's metadata codes, the connection's Okpo, a year_period
 * pair, a minute-precision timestamp and a new GUID. It passes them all to a ReportNameParser and
 * returns that parser's FullReportName. A report whose Title is null or has no items is rejected
 * before any name is built.
 */
using System;
using System.Linq;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.Infrastructure;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport;
using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Fsgs.LogicLayer.ReportName
{
    public class ReportNameFactory : IReportNameFactory
    {
        public ReportNameFactory()
        {
        }

        #region IReportNameFactory Members

        public string GetReportName(IConnection conn, IStatisticalReport report, IMetaForm metaForm)
        {
            // IsNull is checked first so that Count() is never called on a null Title; an empty
            // Title throws the same exception.
            if ((report.Title.IsNull()) || (report.Title.Count() == 0))
            {
                throw new Exception(Text.NoInsufficientInfoToFormName);
            }

            // Year and Period are joined with an underscore, so Year 7 and Period 4 give "7_4".
            String reportNumber = string.Format("{0}_{1}", report.Year, report.Period);
            // Local time to the minute, so two reports built in the same minute get the same
            // stamp; the GUID keeps their names apart.
            String dt = DateTime.Now.ToString("yyyyMMddHHmm");
            String extraInfo = ExtraInfoFromTitle(report);

            var receiverService = new ReportNameParser();

            // D7 and D3 zero-pad the numbers, so OKUD 1234 becomes "0001234" and IdF 5 becomes
            // "005". Guid format "D" is the 36-character hyphenated form.
            receiverService.Initialize(metaForm.OKUD.ToString("D7"), metaForm.IdF.ToString("D3"),
                                        metaForm.IdP.ToStringValue(), conn.Okpo,
                                        reportNumber, extraInfo, dt, Guid.NewGuid().ToString("D"));

            return receiverService.FullReportName;
        }

        #endregion

        private String ExtraInfoFromTitle(IStatisticalReport report)
        {
            return string.Empty;
        }
    }
}
