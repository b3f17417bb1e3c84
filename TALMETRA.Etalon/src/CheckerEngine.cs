/*
 * Validates field values taken from an input stream and collects report messages about them, as
 * the shared base for concrete checkers that implement Run. The constructor resolves the data
 * folders from the assembly location or a given path. It also switches on fix mode whenever an
 * output stream is given. Subclasses report through AddError, AddFix and AddWarning, and queue one
 * SummaryTemp per summary through ExecuteSummary, filling in its fields afterwards. AddSummary
 * then turns every queued record into a TaxSummary, reading infoType and fileVer, so those must be
 * set before it runs. Vocabulary lookups reopen their XML files on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.XPath;
using System.Reflection;
using System.IO;

namespace TALMETRA.Etalon
{
    public abstract class CheckerEngine
    {
        /// <summary>
        /// The assembly-derived root gets a trailing backslash, but a caller-supplied path replaces
        /// it unchanged. Since dataRoot and vocRoot are built by plain concatenation, a supplied
        /// path must already end with its own separator.
        /// </summary>
        public CheckerEngine(Stream source, Stream output, List<TaxSummary> summary, string path)
        {
            this.appRoot = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";
            if (path != null)
                this.appRoot = path;
            dataRoot = appRoot + "TALMETRAEtalonData\\";
            vocRoot = dataRoot + "voc\\";
            this.source = source;
            this.output = output;
            // Fix mode is on exactly when an output stream was passed; a null output means
            // check-only.
            this.fix = (output != null);

            // May be null, in which case AddSummary does nothing and queued summary records are
            // ignored.
            this.summary = summary;

        }
        protected string appRoot;
        protected string dataRoot;
        protected string vocRoot;
        protected Stream source;
        protected Stream output;
        protected bool fix;
        protected StreamWriter outputWriter;
        /// <summary>
        /// Every Add* call appends here in call order, with no merging of duplicate line and
        /// message pairs.
        /// </summary>
        protected List<ReportMessage> messages = new List<ReportMessage>();
        protected int lineNumber = 0;
        protected List<TaxSummary> summary;
        /// <summary>
        /// Neither counters, groups nor classes is read or written by the methods shown in this
        /// class.
        /// </summary>
        protected Dictionary<string, Counter> counters = new Dictionary<string, Counter>();
        protected Dictionary<string, Group> groups = new Dictionary<string, Group>();
        protected List<Group> classes = new List<Group>();
        public abstract IEnumerable<ReportMessage> Run();
        protected void AddError(int line, string message)
        {
            messages.Add(new ReportMessage(ReportMessageType.Error, line, message));
        }
        protected void AddFix(int line, string message)
        {
            messages.Add(new ReportMessage(ReportMessageType.Fix, line, message));
        }
        protected void AddWarning(int line, string message)
        {
            messages.Add(new ReportMessage(ReportMessageType.Warning, line, message));
        }

        /// <summary>
        /// ExecuteSummary appends here and AddSummary reads it without clearing, so a second
        /// AddSummary call adds every record to summary again.
        /// </summary>
        protected List<SummaryTemp> summaryTemp = new List<SummaryTemp>();
        /// <summary>
        /// How a TaxSummary period is derived depends on each record's format. Format 1 uses the
        /// day span between periodStart and periodEnd. Formats 2 and 3 use single-digit period
        /// codes, formats 4 and 5 go through GetPeriodDate, and format 6 is always a whole year.
        /// Records with any other format are skipped. All date strings are parsed with
        /// DateTime.Parse under the current culture.
        /// </summary>
        protected void AddSummary()
        {
            if (summary != null)
            {
                int days;
                PeriodType periodType;
                int period;
                foreach (SummaryTemp t in summaryTemp)
                {
                    if (t.format == 1)
                    {
                        // The span is bucketed as follows: up to 63 days is the end month, up to
                        // 93 is the end month's quarter, up to 153 is the end month, up to 183 is
                        // quarter 2, up to 246 is the end month, up to 276 is quarter 3, up to 337
                        // is the end month, and anything longer is the year. For example, a 90-day
                        // span ending in March lands in the second bucket and gives Quarter 1.
                        days = (DateTime.Parse(t.periodEnd) - DateTime.Parse(t.periodStart)).Days;
                        if (days <= 63)
                        {
                            periodType = PeriodType.Month;
                            period = DateTime.Parse(t.periodEnd).Month;
                        }
                        else if (days <= 93)
                        {
                            periodType = PeriodType.Quarter;
                            int j = DateTime.Parse(t.periodEnd).Month;
                            if (j == 1 || j == 2 || j == 3)
                            {
                                period = 1;
                            }
                            else if (j == 4 || j == 5 || j ==  6)
                            {
                                period = 2;
                            }
                            else if (j == 7 || j ==  8 || j ==  9)
                            {
                                period = 3;
                            }
                            else
                            {
                                period = 4;
                            }

                        }
                        else if (days <= 153)
                        {
                            periodType = PeriodType.Month;
                            period = DateTime.Parse(t.periodEnd).Month;
                        }
                        else if (days <= 183)
                        {
                            periodType = PeriodType.Quarter;
                            period = 2;
                        }
                        else if (days <= 246)
                        {
                            periodType = PeriodType.Month;
                            period = DateTime.Parse(t.periodEnd).Month;
                        }
                        else if (days <= 276)
                        {
                            periodType = PeriodType.Quarter;
                            period = 3;
                        }
                        else if (days <= 337)
                        {
                            periodType = PeriodType.Month;
                            period = DateTime.Parse(t.periodEnd).Month;
                        }
                        else
                        {
                            periodType = PeriodType.Year;
                            period = 0;
                        }
                        t.name = this.GetNameByKnd(t.knd);
                        // For this format corrNum must be numeric, since an empty string makes
                        // int.Parse throw, and the stored value is one less than the parsed
                        // number. The year comes from periodEnd, and the raw start and end strings
                        // fill the last two slots.
                        this.summary.Add(new TaxSummary(t.knd, t.name, t.version, this.infoType, DateTime.Parse(t.periodEnd).Year, periodType, period, int.Parse(t.corrNum) - 1, t.periodStart, t.periodEnd));
                    }
                    else if (t.format == 2 || t.format == 3)
                    {
                        // The period codes map as follows: "0" is the year, "9" is quarter 3 and
                        // "6" is quarter 2. "3" is a quarter numbered by periodNum, defaulting to
                        // 1. "2" is a month from periodNum, or the year when periodNum is empty.
                        // "1" is a month from periodNum, defaulting to 1. Any other code is
                        // treated as the year.
                        if (t.period == "0")
                        {
                            periodType = PeriodType.Year;
                            period = 0;
                        }
                        else if (t.period == "9")
                        {
                            periodType = PeriodType.Quarter;
                            period = 3;
                        }
                        else if (t.period == "6")
                        {
                            periodType = PeriodType.Quarter;
                            period = 2;
                        }
                        else if (t.period == "3")
                        {
                            periodType = PeriodType.Quarter;
                            if (t.periodNum.Length > 0)
                                period = int.Parse(t.periodNum);
                            else
                                period = 1;
                        }
                        else if (t.period == "2")
                        {
                            if (t.periodNum.Length > 0)
                            {
                                periodType = PeriodType.Month;
                                period = int.Parse(t.periodNum);
                            }
                            else
                            {
                                periodType = PeriodType.Year;
                                period = 0;
                            }
                        }
                        else if (t.period == "1")
                        {
                            periodType = PeriodType.Month;
                            if (t.periodNum.Length > 0)
                                period = int.Parse(t.periodNum);
                            else
                                period = 1;
                        }
                        else
                        {
                            periodType = PeriodType.Year;
                            period = 0;
                        }
                        // Unlike format 1, an empty corrNum is allowed here and counts as 0, and
                        // the number is kept as parsed.
                        int corrNum = 0;
                        if (t.corrNum.Length > 0)
                            corrNum = int.Parse(t.corrNum);
                        // Format 3 replaces knd with infoType before the name lookup, so infoType
                        // must already be set or GetNameByKnd searches for an empty value.
                        if (t.format == 3)
                        {
                            t.knd = infoType;
                            t.version = "3.02";
                        }
                        t.name = this.GetNameByKnd(t.knd);
                        // The year must parse as an integer; SummaryTemp starts it at "0", so an
                        // untouched year yields 0.
                        this.summary.Add(new TaxSummary(t.knd, t.name, t.version, this.infoType, int.Parse(t.year), periodType, period, corrNum, t.period, t.periodNum));
                    }
                    else if (t.format == 4 || t.format == 5)
                    {
                        // A non-empty fileVer always wins, and only when it is empty does the
                        // format pick its own default version string.
                        if (this.fileVer.Length == 0)
                        {
                            if (t.format == 4)
                                t.version = "4.01"; 
                            else
                                t.version = "5.01"; 
                        }
                        else
                            t.version = this.fileVer;
                        
                        period = 0;
                        // A year left at "0" is taken from the last four characters of periodNum.
                        // For periodNum "122021" this gives "2021", and a periodNum of four
                        // characters or fewer is returned whole by Right.
                        if (t.year == "0")
                            t.year = Right(t.periodNum, 4);
                        // Only the out values are used here; the returned date is discarded, and
                        // the period assigned just above is always overwritten.
                        GetPeriodDate(t.period, t.year, out periodType, out period);
                        int corrNum = 0;
                        if (t.corrNum.Length > 0)
                            corrNum = int.Parse(t.corrNum);
                        t.name = this.GetNameByKnd(t.knd);
                        // An empty periodNum leaves year empty after Right, so it is reset to "0"
                        // to keep the following int.Parse from throwing.
                        if (t.year.Length == 0)
                            t.year = "0";
                        this.summary.Add(new TaxSummary(t.knd, t.name, t.version, this.infoType, int.Parse(t.year), periodType, period, corrNum, t.period, ""));
                    }
                    else if (t.format == 6)
                    {
                        // Format 6 forces its own knd and info type, ignores the period fields,
                        // and always reports year granularity with period 0 and correction 0.
                        t.knd = "1151078";
                        t.name = this.GetNameByKnd(t.knd);
                        if (t.version.Length == 0)
                            t.version = this.fileVer;
                        this.summary.Add(new TaxSummary(t.knd, t.name, t.version, "ДОХОД", int.Parse(t.year), PeriodType.Year, 0, 0, "", ""));
                    }
                }
            }
        }
        /// <summary>
        /// XPath 1.0 string literals cannot escape quotes, so the value is wrapped in whichever
        /// quote it lacks. A value containing both kinds is split around each apostrophe inside
        /// concat(). For example, a'b"c becomes concat('a',"'",'b"c'), and null becomes ''.
        /// </summary>
        protected static string XPathLiteral(string value)
        {
            if (value == null)
                value = "";
            if (value.IndexOf('\'') < 0)
                return "'" + value + "'";
            if (value.IndexOf('"') < 0)
                return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }
        /// <summary>
        /// Loads the vocabulary file on every call and returns the name attribute of the first ENUM
        /// whose value attribute equals knd exactly. It returns the empty string when nothing
        /// matches. The path equals vocRoot plus "knd.xml".
        /// </summary>
        protected string GetNameByKnd(string knd)
        {
            XPathDocument doc = new XPathDocument(dataRoot + "voc\\knd.xml");
            XPathNavigator nav = doc.CreateNavigator();
            XPathNodeIterator it = nav.Select(string.Format("/VOC/ENUM[@value={0}]", XPathLiteral(knd)));
            if (it.MoveNext())
            {
                return it.Current.GetAttribute("name", "");
            }
            return "";
        }
        /// <summary>
        /// Convenience overload for callers that need only the date and not the period type or
        /// number.
        /// </summary>
        protected DateTime GetPeriodDate(string period, string year)
        {
            PeriodType periodType;
            int periodNum;
            return GetPeriodDate(period, year, out periodType, out periodNum);
        }
        /// <summary>
        /// Each code becomes the 28th day of a month joined to the given year; day 28 exists in
        /// every month, so any month code forms a real date. Quarter codes use the quarter's last
        /// month. Year codes such as "34", "50", "90" and "94", and every unknown code, use 28
        /// December. For example, period "22" with year "2021" builds "28.06.2021" and reports
        /// Quarter 2.
        /// </summary>
        protected DateTime GetPeriodDate(string period, string year, out PeriodType operiod, out int operiodNum)
        {
            string d = "";
            DateTime result = DateTime.MinValue;
            if (period == "01") { d = "28.01"; operiod = PeriodType.Month; operiodNum = 1; } else if (period == "02") { d = "28.02"; operiod = PeriodType.Month; operiodNum = 2; } else if (period == "03") { d = "28.03"; operiod = PeriodType.Month; operiodNum = 3; } else if (period == "04") { d = "28.04"; operiod = PeriodType.Month; operiodNum = 4; } else if (period == "05") { d = "28.05"; operiod = PeriodType.Month; operiodNum = 5; } else if (period == "06") { d = "28.06"; operiod = PeriodType.Month; operiodNum = 6; } else if (period == "07") { d = "28.07"; operiod = PeriodType.Month; operiodNum = 7; } else if (period == "08") { d = "28.08"; operiod = PeriodType.Month; operiodNum = 8; } else if (period == "09") { d = "28.09"; operiod = PeriodType.Month; operiodNum = 9; } else if (period == "10") { d = "28.10"; operiod = PeriodType.Month; operiodNum = 10; } else if (period == "11") { d = "28.11"; operiod = PeriodType.Month; operiodNum = 11; } else if (period == "12") { d = "28.12"; operiod = PeriodType.Month; operiodNum = 12; } else if (period == "20") { d = "28.03"; operiod = PeriodType.Quarter; operiodNum = 1; } else if (period == "21") { d = "28.03"; operiod = PeriodType.Quarter; operiodNum = 1; } else if (period == "22") { d = "28.06"; operiod = PeriodType.Quarter; operiodNum = 2; } else if (period == "23") { d = "28.09"; operiod = PeriodType.Quarter; operiodNum = 3; } else if (period == "24") { d = "28.12"; operiod = PeriodType.Quarter; operiodNum = 4; } else if (period == "31") { d = "28.06"; operiod = PeriodType.Quarter; operiodNum = 2; } else if (period == "33") { d = "28.09"; operiod = PeriodType.Quarter; operiodNum = 3; }  else if (period == "34") { d = "28.12"; operiod = PeriodType.Year; operiodNum = 0; } else if (period == "35") { d = "28.01"; operiod = PeriodType.Month; operiodNum = 1; } else if (period == "36") { d = "28.02"; operiod = PeriodType.Month; operiodNum = 2; } else if (period == "37") { d = "28.03"; operiod = PeriodType.Month; operiodNum = 3; } else if (period == "38") { d = "28.04"; operiod = PeriodType.Month; operiodNum = 4; } else if (period == "39") { d = "28.05"; operiod = PeriodType.Month; operiodNum = 5; } else if (period == "40") { d = "28.06"; operiod = PeriodType.Month; operiodNum = 6; } else if (period == "41") { d = "28.07"; operiod = PeriodType.Month; operiodNum = 7; } else if (period == "42") { d = "28.08"; operiod = PeriodType.Month; operiodNum = 8; } else if (period == "43") { d = "28.09"; operiod = PeriodType.Month; operiodNum = 9; } else if (period == "44") { d = "28.10"; operiod = PeriodType.Month; operiodNum = 10; } else if (period == "45") { d = "28.11"; operiod = PeriodType.Month; operiodNum = 11; } else if (period == "46") { d = "28.12"; operiod = PeriodType.Month; operiodNum = 12; } else if (period == "50") { d = "28.12"; operiod = PeriodType.Year; operiodNum = 0; } else if (period == "51") { d = "28.03"; operiod = PeriodType.Quarter; operiodNum = 1; } else if (period == "52") { d = "28.06"; operiod = PeriodType.Quarter; operiodNum = 2; } else if (period == "53") { d = "28.09"; operiod = PeriodType.Quarter; operiodNum = 3; } else if (period == "54") { d = "28.06"; operiod = PeriodType.Quarter; operiodNum = 2; } else if (period == "55") { d = "28.09"; operiod = PeriodType.Quarter; operiodNum = 3; } else if (period == "71") { d = "28.01"; operiod = PeriodType.Month; operiodNum = 1; } else if (period == "72") { d = "28.02"; operiod = PeriodType.Month; operiodNum = 2; } else if (period == "73") { d = "28.03"; operiod = PeriodType.Month; operiodNum = 3; } else if (period == "74") { d = "28.04"; operiod = PeriodType.Month; operiodNum = 4; } else if (period == "75") { d = "28.05"; operiod = PeriodType.Month; operiodNum = 5; } else if (period == "76") { d = "28.06"; operiod = PeriodType.Month; operiodNum = 6; } else if (period == "77") { d = "28.07"; operiod = PeriodType.Month; operiodNum = 7; } else if (period == "78") { d = "28.08"; operiod = PeriodType.Month; operiodNum = 8; } else if (period == "79") { d = "28.09"; operiod = PeriodType.Month; operiodNum = 9; } else if (period == "80") { d = "28.10"; operiod = PeriodType.Month; operiodNum = 10; } else if (period == "81") { d = "28.11"; operiod = PeriodType.Month; operiodNum = 11; } else if (period == "82") { d = "28.12"; operiod = PeriodType.Month; operiodNum = 12; } else if (period == "90") { d = "28.12"; operiod = PeriodType.Year; operiodNum = 0; } else if (period == "91") { d = "28.03"; operiod = PeriodType.Quarter; operiodNum = 1; } else if (period == "92") { d = "28.06"; operiod = PeriodType.Quarter; operiodNum = 2; } else if (period == "93") { d = "28.09"; operiod = PeriodType.Quarter; operiodNum = 3; } else if (period == "94") { d = "28.12"; operiod = PeriodType.Year; operiodNum = 0; } else { d = "28.12"; operiod = PeriodType.Year; operiodNum = 0; }
            d = d + "." + year;
            // Parsing uses the current culture, and any failure, such as an empty or non-numeric
            // year, is swallowed so the method returns DateTime.MinValue rather than throwing.
            try
            {
                result = DateTime.Parse(d);
            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// Starts a new summary record whose format is read from the node's format attribute. A
        /// missing attribute or a non-numeric value throws before anything is stored, since the Add
        /// call and the parse are separate steps. The caller fills the remaining fields through the
        /// last element of summaryTemp.
        /// </summary>
        protected void ExecuteSummary(XmlNode node)
        {
            summaryTemp.Add(new SummaryTemp());
            summaryTemp[summaryTemp.Count - 1].format = int.Parse(node.Attributes["format"].Value);
        }
        /// <summary>
        /// String fields start empty rather than null, so AddSummary's Length checks are always
        /// valid. Year starts as "0", which formats 4 and 5 treat as not yet set.
        /// </summary>
        protected class SummaryTemp
        {
            public int format;
            public string knd = "";
            public string name = "";
            public string version = "";
            public string periodStart = "";
            public string periodEnd = "";
            public string corrNum = "";
            public string period = "";
            public string periodNum = "";
            public string year = "0";
        }
        protected class Counter
        {
            public string name = "";
            public int line = 0;
            public int value = 0;
            public int count = 0;
        }
        protected class Group
        {
            public Dictionary<string, string> vars = new Dictionary<string, string>();
            public List<Expression> expressions = new List<Expression>();
            public class Expression
            {
                public int line = 0;
                public string type = "";
                public string expression = "";
                public bool present = false;
                public string name = "";
            }
        }
        /// <summary>
        /// Both start empty and are read by AddSummary; an empty fileVer makes formats 4 and 5 fall
        /// back to their default versions, and format 6 to an empty version.
        /// </summary>
        protected string infoType = "";
        protected string fileVer = "";

        /// <summary>
        /// The second top-level node of the vocabulary file is used as the root, which requires
        /// exactly one node, such as the XML declaration, before the root element. A type attribute
        /// of "N" makes matching numeric, so "05" matches an entry of "5", and entries whose value
        /// fails to parse are skipped. Any other type compares strings through XPath.
        /// </summary>
        protected bool CheckVoc(string value, string voc)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(vocRoot + voc + ".xml");
            string t = "S";
            if (doc.ChildNodes[1].Attributes["type"] != null)
                t = doc.ChildNodes[1].Attributes["type"].Value;
            long valueInt, vocInt;
            if ( t == "N" )
            {
                try{
                    valueInt = Int64.Parse(value);
                    foreach (XmlNode node in doc.ChildNodes[1])
                    {
                        try{
                            vocInt = Int64.Parse(node.Attributes["value"].Value);
                            if (vocInt == valueInt)
                                return true;
                        }
                        catch
                        {
                        }
                    }
                    return false;
                }catch{
                    return true;
                }

            }else{

                doc = null;
                XPathDocument avDoc = new XPathDocument(vocRoot + voc + ".xml");

                XPathNavigator nav = avDoc.CreateNavigator();
                // The value is uppercased before comparison, so lowercase input matches an
                // uppercase entry but never a lowercase one.
                XPathNodeIterator it = nav.Select(string.Format("/VOC/ENUM[@value={0}]", XPathLiteral(value.ToUpper())));
                return it.MoveNext();
            }
        }
        /// <summary>
        /// Both Left and Right return the whole string when length is at least its Length; a
        /// negative length makes Substring throw.
        /// </summary>
        public string Left(string value, int length)
        {
            return (length >= value.Length) ? value : value.Substring(0, length);
        }
        public string Right(string value, int length)
        {
            return (length >= value.Length) ? value : value.Substring(value.Length - length);
        }
        protected int CheckNumber(string value, int dec)
        {
            return CheckNumber(value, dec, false);
        }
        /// <summary>
        /// Returns 0 when valid, otherwise a result code from taxService. The first pattern admits
        /// only an optional minus sign, digits and an optional dot fraction, so a plus sign, a
        /// comma, an exponent or spaces give NotCorrect. With dec 2, "12.5" passes unless exact is
        /// set, and "12.345" fails both ways with IncorrectDecimalPart. With dec 0, any fraction at
        /// all is rejected.
        /// </summary>
        protected int CheckNumber(string value, int dec, bool exact)
        {
            if (!Regex.IsMatch(value, @"^-?\d+(\.\d+)?$"))
                return taxService.checkNumberResult.NotCorrect;
            else
            {
                if (dec == 0)
                {
                    if (!Regex.IsMatch(value, @"^-?\d+$"))
                        return taxService.checkNumberResult.IncorrectDecimalPart;
                }
                else
                {
                    if (exact)
                    {
                        if (!Regex.IsMatch(value, @"^-?\d+\.\d{" + dec.ToString() + "}$"))
                            return taxService.checkNumberResult.IncorrectDecimalPart;
                    }
                    else
                    {
                        if (!Regex.IsMatch(value, @"^-?\d+(\.\d{1," + dec.ToString() + "})?$"))
                            return taxService.checkNumberResult.IncorrectDecimalPart;
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Only an exact length of 10 goes to the first routine; every other length goes to the
        /// second, which reports InvalidLength unless the length is 12.
        /// </summary>
        protected int CheckINN(string value)
        {
            if (value.Length == 10)
            {
                return CheckINNUL(value);
            }else{
                return CheckINNFL(value);
            }
        }
        /// <summary>
        /// The order of checks matters. Length is tested before value[0] and value[1] are indexed,
        /// and CheckCode runs before CheckINNCS, which reads each character through
        /// char.GetNumericValue.
        /// </summary>
        protected int CheckINNUL(string value)
        {
            if (value.Length != 10)
                return taxService.checkINNResult.InvalidLength;
            else if (!CheckCode(value))
                return taxService.checkINNResult.InvalidChar;
            else if (value[0] == '0' && value[1] == '0')
                return taxService.checkINNResult.InvalidChar;
            else if (!CheckINNCS(value))
                return taxService.checkINNResult.InvalidControlSum;
            return 0;
        }
        protected int CheckINNFL(string value)
        {
            if (value.Length != 12)
                return taxService.checkINNResult.InvalidLength;
            else if (!CheckCode(value))
                return taxService.checkINNResult.InvalidChar;
            else if (!CheckINNCS(value))
                return taxService.checkINNResult.InvalidControlSum;
            return 0;
        }
        protected int CheckINNFL0(string value)
        {
            // A string of twelve zeros is accepted at once without running the usual checks.
            if (value == new string('0', 12))
                return 0;
            return CheckINNFL(value);
        }
        /// <summary>
        /// Returns 1 for a wrong length and 2 for a non-digit or a leading "00"; 0 means valid.
        /// </summary>
        protected int CheckKPP(string value)
        {
            if (value.Length != 9)
                return 1;
            else if (!CheckCode(value))
                return 2;
            else if (value[0] == '0' && value[1] == '0')
                return 2;
            return 0;
        }
        /// <summary>
        /// Like CheckKPP, except that the fifth and sixth characters may also be uppercase A
        /// through F. "1234AB001" passes, while "1234ab001" returns 2. The leading "00" check runs
        /// before the digit checks, and the length check guards every index used below.
        /// </summary>
        protected int CheckKPP2(string value)
        {
            if (value.Length != 9)
                return 1;
            if (value[0] == '0' && value[1] == '0')
                return 2;
            if (!CheckCode(value.Substring(0, 4)))
                return 2;
            if (!CheckCode(value.Substring(6)))
                return 2;
            if ('0' > value[4] || value[4] > '9')
                if ('A' > value[4] || value[4] > 'F')
                    return 2;
            if ('0' > value[5] || value[5] > '9')
                if ('A' > value[5] || value[5] > 'F')
                    return 2;
            return 0;
        }
        /// <summary>
        /// char.IsDigit accepts any Unicode decimal digit, not only ASCII 0 to 9, and an empty
        /// string returns true.
        /// </summary>
        protected bool CheckCode(string value)
        {
            for (int i = 0; i < value.Length; i++)
                if (!char.IsDigit(value[i]))
                    return false;
            return true;
        }
        /// <summary>
        /// The first character must be a letter, and later ones may be letters, spaces or hyphens,
        /// so "Ab-cd ef" passes and "-Ab" does not.
        /// </summary>
        protected bool CheckName(string value)
        {
            if (!char.IsLetter(value[0]))
                return false;
            for (int i = 1; i < value.Length; i++)
                if (!char.IsLetter(value[i]) && value[i] != ' ' && value[i] != '-')
                    return false;
            return true;
        }

        /// <summary>
        /// The pattern fixes the two-two-four digit shape, and DateTime.Parse then rejects
        /// impossible dates such as "31.02.2020". Parsing uses the current culture, so which pair
        /// is read as the day depends on it.
        /// </summary>
        protected bool CheckDate(string value)
        {
            if (!Regex.IsMatch(value, @"^\d{2}\.\d{2}\.\d{4}$"))
                return false;
            try
            {
                DateTime d = DateTime.Parse(value);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Accepts exactly these shapes: NN, NN.N, NN.NN, NN.NN.N and NN.NN.NN. For example,
        /// "12.34.5" passes and "12.3.45" fails.
        /// </summary>
        protected bool CheckOkved(string value)
        {
            if (!Regex.IsMatch(value, @"^\d{2}$"))
                if (!Regex.IsMatch(value, @"^\d{2}\.\d{1}$"))
                    if (!Regex.IsMatch(value, @"^\d{2}\.\d{2}$"))
                        if (!Regex.IsMatch(value, @"^\d{2}\.\d{2}\.\d{1}$"))
                            if (!Regex.IsMatch(value, @"^\d{2}\.\d{2}\.\d{2}$"))
                                return false;
            return true;
        }
        /// <summary>
        /// Expects a digit-only string of length 10 or 12, which callers ensure beforehand. Each
        /// check digit is a weighted digit sum taken mod 11 and then mod 10, so a remainder of 10
        /// becomes 0. For "123456789?" the first-branch sum is 2+8+30+12+25+54+28+48+72 = 279, and
        /// 279 mod 11 = 4, so "1234567894" passes.
        /// </summary>
        protected bool CheckINNCS(string value)
        {
            int[] v1 ={ 2, 4, 10, 3, 5, 9, 4, 6, 8};
            int[] v2 ={ 7, 2, 4, 10, 3, 5, 9, 4, 6, 8};
            int[] v3 ={ 3, 7, 2, 4, 10, 3, 5, 9, 4, 6, 8};
            int s1 = 0;
            int s2 = 0;
            int i;
            if (value.Length < 11)
            {
                for (i = 0; i < 9; i++)
                {
                    s1 += (int)char.GetNumericValue(value[i]) * v1[i];
                }
                // For the non-negative sums here, this line is s1 % 11, and the next line maps 10
                // to 0 so the result is one digit.
                int x = s1 - (11 * (s1 / 11));
                x -= 10 * (x / 10);
                return value[9] == x.ToString()[0];
            }
            else
            {
                // Both sums accumulate in one pass over the first ten digits: s1 with v2 for the
                // first check digit and s2 with v3 for the second.
                for (i = 0; i < 10; i++)
                {
                    int n = (int)char.GetNumericValue(value[i]);
                    s1 += n * v2[i];
                    s2 += n * v3[i];
                }
                int x = s1 - (11 * (s1 / 11));
                x -= 10 * (x / 10);
                if (value[10] != x.ToString()[0])
                    return false;
                // After the loop i is 10, so the first check digit, already compared with
                // value[10], is added with weight v3[10] = 8 before the second check digit is
                // computed.
                s2 += x * v3[i];
                x = s2 - (11 * (s2 / 11));
                x -= 10 * (x / 10);
                return value[11] == x.ToString()[0];
            }

        }


    }


}
