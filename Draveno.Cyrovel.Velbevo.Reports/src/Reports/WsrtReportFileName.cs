/*
 * Holds, checks and rebuilds a report file name of the form
 * OKUD_IDF_IDP_OKPO_year_period[_extra...]__date[_system info].xml. Each part has a ValidateAndSet
 * method that checks the value and stores it only on success, otherwise returning false. The two
 * public constructors and TryParse are built on these methods: the constructors throw
 * ArgumentException naming the first bad part, while TryParse returns false. ToString joins the
 * stored parts back into a name with the same separators.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Draveno.Cyrovel.Velbevo.Reports.Reports
{
    public class WsrtReportFileName
    {
        /// <summary>
        /// Exactly seven digits; the anchors reject longer or shorter strings. The IDF, IDP, year
        /// and period patterns work the same way with three, three, four and four digits.
        /// </summary>
        public static Regex OkudRegex = new Regex(@"^\d\d\d\d\d\d\d$");
        public string Okud { get; private set; }
        public bool ValidateAndSetOkud(string okud)
        {
            if (string.IsNullOrEmpty(okud) || !OkudRegex.IsMatch(okud))
            {
                return false;
            }
            Okud = okud;
            return true;
        }

        public static Regex IdfRegex = new Regex(@"^\d\d\d$");
        public string Idf { get; private set; }
        public bool ValidateAndSetIdf(string idf)
        {
            if (string.IsNullOrEmpty(idf) || !IdfRegex.IsMatch(idf))
            {
                return false;
            }
            Idf = idf;
            return true;
        }

        public static Regex IdpRegex = new Regex(@"^\d\d\d$");
        public string Idp { get; private set; }
        public bool ValidateAndSetIdp(string idp)
        {
            if (string.IsNullOrEmpty(idp) || !IdpRegex.IsMatch(idp))
            {
                return false;
            }
            Idp = idp;
            return true;
        }

        /// <summary>
        /// Stored in padded form: Okpo.TryParse accepts one to fourteen digits and pads them to 8,
        /// 10, 12 or 14, so "5677" is kept as "00005677".
        /// </summary>
        public string Okpo { get; private set; }
        public bool ValidateAndSetOkpo(string okpo)
        {
            string val;
            if (string.IsNullOrEmpty(okpo) || !Reports.Okpo.TryParse(okpo, out val))
            {
                return false;
            }
            this.Okpo = val;
            return true;
        }

        public static Regex PeriodYearRegex = new Regex(@"^\d\d\d\d$");
        public string PeriodYear { get; private set; }
        public bool ValidateAndSetPeriodYear(string periodYear)
        {
            if (string.IsNullOrEmpty(periodYear) || !PeriodYearRegex.IsMatch(periodYear))
            {
                return false;
            }
            PeriodYear = periodYear;
            return true;
        }

        public static Regex PeriodNumberRegex = new Regex(@"^\d\d\d\d$");
        public string PeriodNumber { get; private set; }
        public bool ValidateAndSetPeriodNumber(string periodNumber)
        {
            if (string.IsNullOrEmpty(periodNumber) || !PeriodNumberRegex.IsMatch(periodNumber))
            {
                return false;
            }
            PeriodNumber = periodNumber;
            return true;
        }

        public string[] ExtInfo { get; private set; }
        /// <summary>
        /// null means no extra parts and is accepted; an array is rejected only if some element is
        /// an empty string.
        /// </summary>
        public bool ValidateAndSetExtInfo(string[] extInfo)
        {
            if (extInfo != null && extInfo.Any(a => a == string.Empty))
            {
                return false;
            }
            ExtInfo = extInfo;
            return true;
        }


        public DateTime? ParsedDate { get; private set; }
        public static string DateFormat
        {
            get { return "yyyyMMddHHmm"; }
        }

        /// <summary>
        /// null is valid, means no date and clears ParsedDate, while an empty string is rejected.
        /// Other text must match yyyyMMddHHmm exactly and is parsed with the current culture, since
        /// the provider is null. On failure ParsedDate keeps its previous value.
        /// </summary>
        public bool ValidateAndSetDate(string date)
        {
            if (date == string.Empty)
            {
                return false;
            }

            if (date == null)
            {
                ParsedDate = null;
                return true;
            }
            DateTime datetime;
            if (!DateTime.TryParseExact(date, DateFormat, null, System.Globalization.DateTimeStyles.None, out datetime))
            {
                return false;
            }
            ParsedDate = datetime;
            return true;
        }

        public string SysInfo { get; private set; }
        /// <summary>
        /// null is accepted and means no system part; only an empty string is refused. The rule
        /// that system info needs a date is enforced by the constructors, not here.
        /// </summary>
        public bool ValidateAndSetSysInfo(string sysInfo)
        {
            if (sysInfo == string.Empty)
            {
                return false;
            }
            SysInfo = sysInfo;
            return true;
        }


        /// <summary>
        /// Used by TryParse to start from an empty object and fill it part by part.
        /// </summary>
        private WsrtReportFileName()
        {
            
        }

        /// <summary>
        /// The numeric parts are zero-padded rather than checked, so okud 12345 becomes "0012345"
        /// and periodNumber 102 becomes "0102". OKPO and the extra parts still go through their
        /// validators.
        /// </summary>
        public WsrtReportFileName(int okud, int idf, int idp, string okpo, int periodYear, int periodNumber, string[] extInfo = null, DateTime? date = null, string sysInfo = null) : this()
        {

            Okud = okud.ToString("0000000");
            Idf = idf.ToString("000");
            Idp = idp.ToString("000");
            PeriodYear = periodYear.ToString("0000");
            PeriodNumber = periodNumber.ToString("0000");

            if (!ValidateAndSetOkpo(okpo))
            {
                throw new ArgumentException("okpo");
            }
            if (!ValidateAndSetExtInfo(extInfo))
            {
                throw new ArgumentException("extInfo");
            }
            ParsedDate = date;
            
            // ToString writes system info only after the date, so system info is refused when no
            // date is given.
            if (sysInfo != null && !ParsedDate.HasValue)
            {
                throw new ArgumentException("sysInfo");
            }
            if (!ValidateAndSetSysInfo(sysInfo))
            {
                throw new ArgumentException("sysInfo");
            }
        }


        /// <summary>
        /// Checks the parts in file-name order and throws on the first that fails, with the
        /// parameter name as the message.
        /// </summary>
        public WsrtReportFileName(string okud, string idf, string idp, string okpo, string periodYear,
            string periodNumber, string[] extInfo = null, string date = null, string sysInfo = null)
            : this()
        {
            if (!ValidateAndSetOkud(okud))
            {
                throw new ArgumentException("okud");
            }
            if (!ValidateAndSetIdf(idf))
            {
                throw new ArgumentException("idf");
            }
            if (!ValidateAndSetIdp(idp))
            {
                throw new ArgumentException("idp");
            }
            if (!ValidateAndSetOkpo(okpo))
            {
                throw new ArgumentException("okpo");
            }
            if (!ValidateAndSetPeriodYear(periodYear))
            {
                throw new ArgumentException("periodYear");
            }
            if (!ValidateAndSetPeriodNumber(periodNumber))
            {
                throw new ArgumentException("periodNumber");
            }
            if (!ValidateAndSetExtInfo(extInfo))
            {
                throw new ArgumentException("extInfo");
            }
            if (!ValidateAndSetDate(date))
            {
                throw new ArgumentException("date");
            }
            if (sysInfo != null && !ParsedDate.HasValue)
            {
                throw new ArgumentException("sysInfo");
            }
            if (!ValidateAndSetSysInfo(sysInfo))
            {
                throw new ArgumentException("sysInfo");
            }
        }

        public static bool TryParse(string source, out WsrtReportFileName reportFileName)
        {
            var result = new WsrtReportFileName();
            reportFileName = null;
            //проверяем расширение файла
            var match = new Regex(@"^(.*).xml$").Match(source);
            if (!match.Success)
            {
                return false;
            }

            // A double underscore separates the main part from the date part; empty pieces are
            // dropped.
            var fileitems = match.Groups[1].Value.Split(new[] { "__" }, StringSplitOptions.RemoveEmptyEntries);
            if (fileitems.Length == 0)
            {
                return false;
            }
            //далее - разбиение на базовую часть и часть даты и системной информации
            var fileNameMainPartSplit = fileitems[0].Split(new[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
            //проверяем соответсвет первый части требованиям: не меньше 6 групп цифр. дополнительная информация - любая непустая строка
            if (fileNameMainPartSplit.Length < 6)
            {
                return false;
            }
            // The first six pieces map in order to OKUD, IDF, IDP, OKPO, year and period. The stem
            // 1234567_345_543_5677_1111_0102_ab gives those values, with OKPO stored as 00005677
            // and ab as the single extra part.
            if (!result.ValidateAndSetOkud(fileNameMainPartSplit[0]))
            {
                return false;
            }
            if (!result.ValidateAndSetIdf(fileNameMainPartSplit[1]))
            {
                return false;
            }
            if (!result.ValidateAndSetIdp(fileNameMainPartSplit[2]))
            {
                return false;
            }
            if (!result.ValidateAndSetOkpo(fileNameMainPartSplit[3]))
            {
                return false;
            }
            if (!result.ValidateAndSetPeriodYear(fileNameMainPartSplit[4]))
            {
                return false;
            }
            if (!result.ValidateAndSetPeriodNumber(fileNameMainPartSplit[5]))
            {
                return false;
            }
            // Pieces from the seventh on become ExtInfo. The split already removed empty pieces,
            // so this check never fails here.
            if (fileNameMainPartSplit.Length > 6 && !result.ValidateAndSetExtInfo(fileNameMainPartSplit.Skip(6).ToArray()))
            {
                return false;
            }
            //дошли до сюда - основная часть прошла валидацию, переходим к части даты/системной информации
            if (fileitems.Length == 1)
            {
                //дат/сист не было, все норм
                reportFileName = result;
                return true;
            }
            // The date part may hold the date alone, or the date and one system-info piece; a
            // third piece fails. The date is set first, so ParsedDate exists before system info is
            // taken.
            var dateInfo = fileitems[1].Split(new[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
            if (dateInfo.Length != 1 && dateInfo.Length != 2)
            {
                return false;
            }
            if (!result.ValidateAndSetDate(dateInfo[0]))
            {
                return false;
            }
            if (dateInfo.Length == 2)
            {
                if (!result.ValidateAndSetSysInfo(dateInfo[1]))
                {
                    return false;
                }
            }
            //больше данных после даты и системной информации быть не должно
            if (fileitems.Length != 2)
            {
                // A third double-underscore segment is refused even when the date part itself was
                // valid.
                return false;
            }

            //если дошли до сюда - все нормально
            reportFileName = result;
            return true;
        }

        /// <summary>
        /// The greedy prefix makes the match land on the last double underscore followed by twelve
        /// digits; text after those digits is ignored.
        /// </summary>
        private static readonly Regex s_tryGetDateRegex = new Regex(@".*__(\d\d\d\d\d\d\d\d\d\d\d\d).*");
        public static DateTime? TryGetDate(string source)
        {
            // Any failure, including the exception thrown here for a null or empty source, is
            // turned into null, so callers see only a date or null.
            try
            {
                if (string.IsNullOrEmpty(source))
                {
                    throw new ArgumentException("source");
                }
                var match = s_tryGetDateRegex.Match(source);
                DateTime parsedTime;
                return match.Success && DateTime.TryParseExact(match.Groups[1].Value, DateFormat, null,
                        System.Globalization.DateTimeStyles.None, out parsedTime)
                    ? (DateTime?) parsedTime
                    : null;
            }
            catch
            {
                return null;
            }
        }

        public override string ToString()
        {
            // Separators mirror TryParse: single underscores between the main parts and a double
            // underscore before the date, with system info after it. OKPO is written in its padded
            // form, so a name parsed with an unpadded OKPO does not print back as the same text.
            var result = new StringBuilder();
            result.Append(string.Format("{0}_{1}_{2}_{3}_{4}_{5}", Okud, Idf, Idp, Okpo, PeriodYear, PeriodNumber));
            if (ExtInfo != null && ExtInfo.Any())
            {
                result.Append(string.Format("_{0}", string.Join("_", ExtInfo)));
            }
            if (ParsedDate.HasValue)
            {
                result.Append(string.Format("__{0}", ParsedDate.Value.ToString(DateFormat)));
            }
            if (SysInfo != null)
            {
                result.Append(string.Format("_{0}", SysInfo));
            }
            result.Append(".xml");
            return result.ToString();
        }

    }
}
