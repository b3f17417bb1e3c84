/*
 * Holds a delegate that completes a statistical report file name: it parses the name with
 * ReportNameParser, makes sure the system part carries a newly generated GUID, fills in the
 * current timestamp when the name has no date, and returns the rebuilt name. NameUpdatersFactory
 * hands out this delegate when a connection is supplied.
 */
using System;
using System.Text.RegularExpressions;
using TORDALOR.FSGS.LogicLayer.Infrastructure;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.StringExtensions;

namespace LANBEREL.Fsgs.LogicLayer.Infrastructure
{
    /// <summary>
    /// Предоставляет средства обновления имени файла xml отчета
    /// </summary>
    public static class ReportNameUpdaters
    {
        /// <summary>
        /// Обработанное имя файла дополнено недостающими компонентами
        /// </summary>
        public static readonly UpdateNameFunction UpdateStatisticalReportName = new UpdateNameFunction((string reportName) =>
                                                                                {
                                                                                    // An empty name skips parsing and is returned as it
                                                                                    // is.
                                                                                    if (reportName == string.Empty)
                                                                                        return reportName;

                                                                                    ReportNameParser parcer = new ReportNameParser();
                                                                                    parcer.Parse(reportName);
                                                                                    try
                                                                                    {
                                                                                        // The inner function is invoked at once and its
                                                                                        // result replaces SysInfo; the surrounding catch
                                                                                        // swallows any exception, leaving SysInfo at its
                                                                                        // parsed value.
                                                                                        parcer.SysInfo = new Func<string>(() =>
                                                                                            {
                                                                                                Regex regExp = null;
                                                                                                var newGuid = string.Empty;
                                                                                                // No system part: a fresh GUID in "D" form (32 hex
                                                                                                // digits with hyphens) becomes the whole system
                                                                                                // part.
                                                                                                if (parcer.SysInfo == string.Empty)
                                                                                                    return Guid.NewGuid().ToString("D");

                                                                                                // When one of the two GUID patterns matches, the new
                                                                                                // GUID is generated in the matching layout: "D" for
                                                                                                // the first, "N" (32 hex digits, no hyphens) for the
                                                                                                // second.
                                                                                                if (StringExtensions.GuidRegularExpression.IsMatch(parcer.SysInfo))
                                                                                                {
                                                                                                    regExp = StringExtensions.GuidRegularExpression;
                                                                                                    newGuid = Guid.NewGuid().ToString("D");
                                                                                                }
                                                                                                else if (StringExtensions.GuidRegularExpression2.IsMatch(parcer.SysInfo))
                                                                                                {
                                                                                                    regExp = StringExtensions.GuidRegularExpression2;
                                                                                                    newGuid = Guid.NewGuid().ToString("N");
                                                                                                }

                                                                                                // Neither pattern matched: a new "D" GUID is
                                                                                                // appended directly to the existing text with no
                                                                                                // separator; += also stores it in SysInfo before the
                                                                                                // outer assignment sets the same value.
                                                                                                if (regExp == null)
                                                                                                    return parcer.SysInfo += Guid.NewGuid().ToString("D");

                                                                                                // Replacement happens only when the pattern occurs
                                                                                                // exactly once; with two or more occurrences SysInfo
                                                                                                // is returned unchanged.
                                                                                                return regExp.Matches(parcer.SysInfo).Count == 1 ? regExp.Replace(parcer.SysInfo, newGuid) : parcer.SysInfo;
                                                                                            })();
                                                                                    }
                                                                                    catch (Exception)
                                                                                    {
                                                                                    }

                                                                                    // Only an empty Date, from a name that parsed
                                                                                    // without a date block, is filled; a date-only name
                                                                                    // already got its hour and minute from Parse.
                                                                                    if (parcer.Date == string.Empty)
                                                                                    {
                                                                                        var date = DateTime.Now;
                                                                                        // Formats the current local time as yyyyMMddHHmm,
                                                                                        // the layout CreatedDate expects; at 9:05 the last
                                                                                        // four digits are "0905".
                                                                                        parcer.Date = string.Format("{0}{1}{2}{3}{4}", date.Year.ToString("0000"),
                                                                                                                                   date.Month.ToString("00"),
                                                                                                                                   date.Day.ToString("00"),
                                                                                                                                   date.Hour.ToString("00"),
                                                                                                                                   date.Minute.ToString("00"));
                                                                                    }
                                                                                    // FullReportName writes the date after "__" and the
                                                                                    // system part after "_", so a valid name that had
                                                                                    // neither gains both.
                                                                                    return parcer.FullReportName;
                                                                                });
    }
}
