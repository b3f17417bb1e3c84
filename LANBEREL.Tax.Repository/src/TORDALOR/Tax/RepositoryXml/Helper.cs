/*
 * Shared helpers: one place to throw repository errors with a formatted message, parsing of
 * separate date and time strings into one DateTime, and two routines that write a route KPP into
 * attributes of a procuration XML document through an XPathNavigator. Both KPP routines throw
 * through RaiseException when no route KPP is given, before they touch the document.
 */
using System;
using System.Text.RegularExpressions;
using System.Xml.XPath;
using TORDALOR.Tax.Repository;

using LANBEREL.Tax.Repository;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.XPath;


namespace TORDALOR.Tax.RepositoryXml
{
    public static class Helper
    {
        public static void RaiseException(string context, string description, Exception inner)
        {
            // The is-check is false for null. An inner RepositoryException is dropped so that
            // errors are not nested twice, and any other exception is kept as the inner cause.
            if (inner != null && inner is RepositoryException)
                inner = null;
            throw new RepositoryException(string.Format(Resources.ErrorTemplate, context, description), inner);
        }

        public static DateTime ParseDateTime(string dateString, string timeString)
        {
            // A missing or unmatched part falls back to the DateTime.MinValue fields, 1 January
            // 0001 at 00:00:00.
            int iDay = DateTime.MinValue.Day;
            int iYear = DateTime.MinValue.Year;
            int iMonth = DateTime.MinValue.Month;
            int iHour = DateTime.MinValue.Hour;
            int iMin = DateTime.MinValue.Minute;
            int iSec = DateTime.MinValue.Second;

            if (!string.IsNullOrEmpty(dateString))
            {
                // The unanchored pattern takes the first match anywhere, and its '.' accepts any
                // character. "05.03.2021" with "14.30.00" yields 5 March 2021 14:30:00. An
                // impossible date such as day 31 of month 02 makes the DateTime constructor throw
                // ArgumentOutOfRangeException.
                Match dateMatch = Constants.DateRe.Match(dateString);
                if (dateMatch.Success)
                {
                    iDay = int.Parse(dateMatch.Groups["day"].Value);
                    iMonth = int.Parse(dateMatch.Groups["mounth"].Value);
                    iYear = int.Parse(dateMatch.Groups["year"].Value);
                }
            }

            if (!string.IsNullOrEmpty(timeString))
            {
                Match dateMatch = Constants.TimeRe.Match(timeString);
                if (dateMatch.Success)
                {
                    iHour = int.Parse(dateMatch.Groups["hour"].Value);
                    iMin = int.Parse(dateMatch.Groups["min"].Value);
                    iSec = int.Parse(dateMatch.Groups["sec"].Value);
                }
            }
            return new DateTime(iYear, iMonth, iDay, iHour, iMin, iSec);
        }

        public static void ChangeRouteKppInProcuration(string connectionInn, string routeKpp, XPathNavigator nav)
        {
            if (string.IsNullOrEmpty(routeKpp))
            {
                RaiseException(Resources.SignDocActivity_Caption, $"Для документа не задан КПП маршрута", null);
            }

            const string represeantXpath = "Файл/Документ/СвПредст/НПЮЛ";
            const string representativeXpath = "Файл/Документ/СвУпПред/СвПред/СвОрг";

            const string attrName = "КПП";
            const string attrITEM = "ИННЮЛ";

            // The first path is always updated. The representative organisation is updated only
            // when its INN attribute equals connectionInn.
            nav.SetAttribute(represeantXpath, attrName, routeKpp);

            var innValue = nav.XPathString($"{representativeXpath}/@{attrITEM}");

            if (innValue != null && innValue == connectionInn)
            {
                nav.SetAttribute(representativeXpath, attrName, routeKpp);
            }
        }

        public static void ChangeRepresentativeKppInProcuration(string connectionInn, string routeKpp, XPathNavigator nav)
        {
            if (string.IsNullOrEmpty(routeKpp))
            {
                RaiseException(Resources.SignDocActivity_Caption, $"Для документа не задан КПП маршрута", null);
            }

            const string representativeXpath = "Файл/Документ/СвУпПред/СвПред/СвОрг";
            const string attrName = "КПП";
            const string attrITEM = "ИННЮЛ";

            // Unlike the route variant, this one does not compare the INN with connectionInn. Any
            // INN at that path that passes the non-blank check is enough.
            if (!nav.XPathString($"{representativeXpath}/@{attrITEM}").IsNullEmptyOrWhiteSpace())
            {
                nav.SetAttribute(representativeXpath, attrName, routeKpp);
            }
        }
    }
}
