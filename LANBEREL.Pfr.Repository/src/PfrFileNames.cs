/*
 * Parses and builds the names of PFR exchange files. PfrFormFileName matches a name against ПФР_,
 * a segment pattern from a subclass, an eight-digit date and a GUID, and pulls the reg, dep and
 * guid groups into properties. Its static Build and Template helpers make the name and a
 * file-dialog wildcard. Three layouts (registration number first, department first, single code)
 * fix the segment order, and one small class per document type fills in the type code. PFRFileName
 * and its EVD subclass handle the separate PFR-700-Y naming with a fixed pattern.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Pfr.Repository
{
    /// <summary>
    /// Имя файла отчетности ПФР вида ПФР_[части]_[дата формирования]_[GUID].xml: разбор по шаблону
    /// вида документа и составление по его частям. Код вида документа - описание
    /// <see cref="PFRDocumentType"/> (например СЗВ-М).
    /// </summary>
    public abstract class PfrFormFileName
    {
        /// <summary>
        /// Build writes the date in this form, which the eight digits of the parse pattern accept.
        /// </summary>
        private const string DateFormat = "yyyyMMdd";
        /// <summary>
        /// Matches the default Guid text form used by Build: 32 hex digits with dashes in
        /// 8-4-4-4-12 groups.
        /// </summary>
        private const string GuidPattern = "[0-9a-fA-F]{8}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{12}";

        protected PfrFormFileName(string fileName, string segmentsPattern)
        {
            // A null name is treated as empty, so it simply fails to match. The pattern is
            // anchored at both ends and ignores case, so ПФР_ and .xml may come in any case; the
            // date is checked but not kept.
            var match = Regex.Match(fileName ?? string.Empty,
                "^ПФР_" + segmentsPattern + "_(?<date>\\d{8})_(?<guid>" + GuidPattern + ")\\.xml$", RegexOptions.IgnoreCase);
            IsValid = match.Success;
            if (IsValid)
            {
                // A group missing from the subclass pattern gives an empty value here rather than
                // failing; when the match fails, all three properties stay null.
                RegistrationNumber = match.Groups["reg"].Value;
                TargetDepartment = match.Groups["dep"].Value;
                Identifier = match.Groups["guid"].Value;
            }
        }

        /// <summary>
        /// True only when the whole name matched; the other properties are set only then.
        /// </summary>
        public bool IsValid { get; private set; }

        /// <summary>
        /// Регистрационный номер страхователя, как он записан в имени
        /// </summary>
        public string RegistrationNumber { get; private set; }

        /// <summary>
        /// Код подразделения ПФР, которому адресован документ
        /// </summary>
        public string TargetDepartment { get; private set; }

        /// <summary>
        /// GUID файла
        /// </summary>
        public string Identifier { get; private set; }

        protected static string Code(PFRDocumentType type)
        {
            // Escapes the type's description so its characters match literally inside the pattern.
            // It is static so subclass constructors can call it while building the base
            // constructor argument.
            return Regex.Escape(type.ToDescription());
        }

        protected static string Build(string segments, DateTime date, Guid guid)
        {
            // The Guid is written in its default dashed form, which GuidPattern accepts, so built
            // names parse back.
            return string.Format("ПФР_{0}_{1}_{2}.xml", segments, date.ToString(DateFormat), guid);
        }

        /// <summary>
        /// Шаблон поиска файлов (для диалога выбора) с любыми датой и идентификатором.
        /// </summary>
        protected static string Template(string segments)
        {
            // The two stars stand for date and GUID; the segments may hold their own stars, as the
            // BuildNameTemplateByAny methods pass.
            return "ПФР_" + segments + "_*_*.xml";
        }
    }

    /// <summary>
    /// ПФР_[рег.номер]_[код ТО ПФР]_[вид]_[дата формирования]_[GUID].xml
    /// </summary>
    public abstract class RegNumberFirstFileName : PfrFormFileName
    {
        /// <summary>
        /// The reg and dep groups take digits and dashes, so names with a dashed or undashed
        /// registration number both parse.
        /// </summary>
        protected RegNumberFirstFileName(string fileName, PFRDocumentType type)
            : base(fileName, "(?<reg>[\\d-]+)_(?<dep>[\\d-]+)_" + Code(type))
        {
        }

        protected static string Build(PFRDocumentType type, string regNumber, string departmentCode, DateTime date, Guid guid)
        {
            // Dashes are removed from the registration number, so 001-002-000003 becomes
            // 001002000003 and the segments read 001002000003_[department]_[type]; the department
            // code goes in unchanged.
            return Build(string.Format("{0}_{1}_{2}", regNumber.Replace("-", string.Empty), departmentCode, type.ToDescription()), date, guid);
        }
    }

    /// <summary>
    /// ПФР_[код ТО ПФР]_[вид]_[рег.номер]_[дата формирования]_[GUID].xml
    /// </summary>
    public abstract class DepartmentFirstFileName : PfrFormFileName
    {
        /// <summary>
        /// Here the registration number must be digits only, which matches what Build writes after
        /// dropping dashes.
        /// </summary>
        protected DepartmentFirstFileName(string fileName, PFRDocumentType type)
            : base(fileName, "(?<dep>[\\d-]+)_" + Code(type) + "_(?<reg>\\d+)")
        {
        }

        protected static string Build(PFRDocumentType type, string departmentCode, string regNumber, DateTime date, Guid guid)
        {
            // Same dash removal as in the other layout, but the order is department, type,
            // registration number.
            return Build(string.Format("{0}_{1}_{2}", departmentCode, type.ToDescription(), regNumber.Replace("-", string.Empty)), date, guid);
        }
    }

    /// <summary>
    /// ПФР_[код]_[вид]_[дата формирования]_[GUID].xml
    /// </summary>
    public abstract class CodeOnlyFileName : PfrFormFileName
    {
        /// <summary>
        /// Takes a literal type code rather than a document type. The one code group is named reg,
        /// so whatever code sits there lands in RegistrationNumber and TargetDepartment stays
        /// empty.
        /// </summary>
        protected CodeOnlyFileName(string fileName, string typeCode)
            : base(fileName, "(?<reg>[\\d-]+)_" + Regex.Escape(typeCode))
        {
        }

        protected static string Build(string typeCode, string code, DateTime date, Guid guid)
        {
            // For example, code 123 and type code РВ-3 give the segments 123_РВ-3; nothing is
            // stripped from the code here.
            return Build(code + "_" + typeCode, date, guid);
        }
    }

    /// <summary>
    /// Each type class binds its document type into the layout's constructor and Build, so the
    /// parse pattern then accepts only that type's code.
    /// </summary>
    public class SZV_M_FileName : RegNumberFirstFileName
    {
        public SZV_M_FileName(string fileName) : base(fileName, PFRDocumentType.SZV_M) { }
        public static string BuildBy(string regNumber, string departmentCode, DateTime date, Guid guid) { return Build(PFRDocumentType.SZV_M, regNumber, departmentCode, date, guid); }
    }

    public class SZV_STAGE_FileName : RegNumberFirstFileName
    {
        public SZV_STAGE_FileName(string fileName) : base(fileName, PFRDocumentType.SZV_STAGE) { }
        public static string BuildBy(string regNumber, string departmentCode, DateTime date, Guid guid) { return Build(PFRDocumentType.SZV_STAGE, regNumber, departmentCode, date, guid); }
    }

    public class SZV_ISH_FileName : RegNumberFirstFileName
    {
        public SZV_ISH_FileName(string fileName) : base(fileName, PFRDocumentType.SZV_ISH) { }
        public static string BuildBy(string regNumber, string departmentCode, DateTime date, Guid guid) { return Build(PFRDocumentType.SZV_ISH, regNumber, departmentCode, date, guid); }
    }

    public class SZV_KOR_FileName : RegNumberFirstFileName
    {
        public SZV_KOR_FileName(string fileName) : base(fileName, PFRDocumentType.SZV_KOR) { }
        public static string BuildBy(string regNumber, string departmentCode, DateTime date, Guid guid) { return Build(PFRDocumentType.SZV_KOR, regNumber, departmentCode, date, guid); }
    }

    public class ODV1_FileName : RegNumberFirstFileName
    {
        public ODV1_FileName(string fileName) : base(fileName, PFRDocumentType.ODV_1) { }
        public static string BuildBy(string regNumber, string departmentCode, DateTime date, Guid guid) { return Build(PFRDocumentType.ODV_1, regNumber, departmentCode, date, guid); }
        /// <summary>
        /// Wildcard with any registration number and department code for ODV_1 names.
        /// </summary>
        public static string BuildNameTemplateByAny() { return Template("*_*_" + PFRDocumentType.ODV_1.ToDescription()); }
    }

    public class ConnectStatement_FileName : RegNumberFirstFileName
    {
        public ConnectStatement_FileName(string fileName) : base(fileName, PFRDocumentType.ConnectStatement) { }
        public static string BuildBy(string regNumber, string departmentCode, DateTime date, Guid guid) { return Build(PFRDocumentType.ConnectStatement, regNumber, departmentCode, date, guid); }
    }

    public class DisconnectStatement_FileName : RegNumberFirstFileName
    {
        public DisconnectStatement_FileName(string fileName) : base(fileName, PFRDocumentType.DisconnectStatement) { }
        public static string BuildBy(string regNumber, string departmentCode, DateTime date, Guid guid) { return Build(PFRDocumentType.DisconnectStatement, regNumber, departmentCode, date, guid); }
    }

    public class AuthorityNotification_FileName : RegNumberFirstFileName
    {
        public AuthorityNotification_FileName(string fileName) : base(fileName, PFRDocumentType.AuthorityNotification) { }
        public static string BuildBy(string regNumber, string departmentCode, DateTime date, Guid guid) { return Build(PFRDocumentType.AuthorityNotification, regNumber, departmentCode, date, guid); }
    }

    public class CancelAuthorityNotification_FileName : RegNumberFirstFileName
    {
        public CancelAuthorityNotification_FileName(string fileName) : base(fileName, PFRDocumentType.CancelAuthorityNotification) { }
        public static string BuildBy(string regNumber, string departmentCode, DateTime date, Guid guid) { return Build(PFRDocumentType.CancelAuthorityNotification, regNumber, departmentCode, date, guid); }
    }

    public class PreRetirementRequest_FileName : RegNumberFirstFileName
    {
        /// <summary>
        /// This type is parsed only; it has no BuildBy.
        /// </summary>
        public PreRetirementRequest_FileName(string fileName) : base(fileName, PFRDocumentType.PreRetirementRequest) { }
    }

    public class PreRetirementResponse_FileName : RegNumberFirstFileName
    {
        public PreRetirementResponse_FileName(string fileName) : base(fileName, PFRDocumentType.PreRetirementResponse) { }
    }

    public class SioZP_FileName : DepartmentFirstFileName
    {
        public SioZP_FileName(string fileName) : base(fileName, PFRDocumentType.SIoZP) { }
        public static string BuildBy(string departmentCode, string regNumber, DateTime date, Guid guid) { return Build(PFRDocumentType.SIoZP, departmentCode, regNumber, date, guid); }
        /// <summary>
        /// Department and registration number are both wildcards around the type code.
        /// </summary>
        public static string BuildNameTemplateByAny() { return Template("*_" + PFRDocumentType.SIoZP.ToDescription() + "_*"); }
    }

    public class SIoVMR_FileName : DepartmentFirstFileName
    {
        public SIoVMR_FileName(string fileName) : base(fileName, PFRDocumentType.SIoVMR) { }
        public static string BuildBy(string departmentCode, string regNumber, DateTime date, Guid guid) { return Build(PFRDocumentType.SIoVMR, departmentCode, regNumber, date, guid); }
        public static string BuildNameTemplateByAny() { return Template("*_" + PFRDocumentType.SIoVMR.ToDescription() + "_*"); }
    }

    public class SIoRUN_FileName : DepartmentFirstFileName
    {
        public SIoRUN_FileName(string fileName) : base(fileName, PFRDocumentType.SIoRUN) { }
        public static string BuildBy(string departmentCode, string regNumber, DateTime date, Guid guid) { return Build(PFRDocumentType.SIoRUN, departmentCode, regNumber, date, guid); }
        public static string BuildNameTemplateByAny() { return Template("*_" + PFRDocumentType.SIoRUN.ToDescription() + "_*"); }
    }

    /// <summary>
    /// ПФР_[рег.номер]_СЗВ-ТД_[дата формирования]_[GUID].xml
    /// </summary>
    public class SZV_TD_FileName : CodeOnlyFileName
    {
        /// <summary>
        /// The type code is the SZV_TD description, which the base constructor escapes.
        /// </summary>
        public SZV_TD_FileName(string fileName) : base(fileName, PFRDocumentType.SZV_TD.ToDescription()) { }
        public static string BuildBy(string regNumber, DateTime date, Guid guid) { return Build(PFRDocumentType.SZV_TD.ToDescription(), regNumber, date, guid); }
        public static string BuildNameTemplateByAny() { return Template("*_" + PFRDocumentType.SZV_TD.ToDescription()); }
    }

    /// <summary>
    /// ПФР_[код ТО ПФР]_РВ-3_[дата формирования]_[GUID].xml
    /// </summary>
    public class RV3_FileName : CodeOnlyFileName
    {
        /// <summary>
        /// The literal РВ-3 is passed as the type code; the code before it is parsed into
        /// RegistrationNumber.
        /// </summary>
        public RV3_FileName(string fileName) : base(fileName, "РВ-3") { }
        public static string BuildBy(string code, DateTime date, Guid guid) { return Build("РВ-3", code, date, guid); }
        public static string BuildNameTemplateByAny() { return Template("*_РВ-3"); }
    }

    /// <summary>
    /// ПФР_[код ТО ПФР]_РСВ-2_[дата формирования]_[GUID].xml
    /// </summary>
    public class RSV2_FileName : CodeOnlyFileName
    {
        public RSV2_FileName(string fileName) : base(fileName, "РСВ-2") { }
        public static string BuildBy(string code, DateTime date, Guid guid) { return Build("РСВ-2", code, date, guid); }
    }

    /// <summary>
    /// Имя файла персонифицированной отчетности:
    /// PFR-700-Y-[год]-ORG-[рег.номер]-DCK-[номер в году]-DPT-[подразделение]-DCK-[номер в подразделении].XML
    /// </summary>
    public class PFRFileName
    {
        /// <summary>
        /// Static and shared by all instances. The registration number must have the dashed 3-3-6
        /// digit form, and the counters fixed widths of 5, 6 and 5 digits.
        /// </summary>
        private static readonly Regex Pattern = new Regex(
            @"^PFR-700-Y-(?<year>\d{4})-ORG-(?<reg>\d{3}-\d{3}-\d{6})-DCK-(?<pack>\d{5})-DPT-(?<dpt>\d{6})-DCK-(?<org>\d{5})\.XML$", RegexOptions.IgnoreCase);

        public PFRFileName(string fileName)
        {
            // Null is treated as empty and fails; on failure Valid is false and all parts stay
            // null.
            var match = Pattern.Match(fileName ?? string.Empty);
            Valid = match.Success;
            if (Valid)
            {
                Year = match.Groups["year"].Value;
                RegistrationNumber = match.Groups["reg"].Value;
                PackDepartmentNumber = match.Groups["pack"].Value;
                DepartmentCode = match.Groups["dpt"].Value;
                OrganizationDepartment = match.Groups["org"].Value;
            }
        }

        public bool Valid { get; private set; }

        public string Year { get; private set; }

        public string RegistrationNumber { get; private set; }

        /// <summary>
        /// Number of the package (the first DCK part)
        /// </summary>
        public string PackDepartmentNumber { get; private set; }

        /// <summary>
        /// The DPT part
        /// </summary>
        public string DepartmentCode { get; private set; }

        /// <summary>
        /// Number of the document (the last DCK part)
        /// </summary>
        public string OrganizationDepartment { get; private set; }

        public static string BuildBy(string year, string regNumber, int subDivZip, int numberInYear, int subDivNumber)
        {
            // The argument order differs from the name: numberInYear fills the first DCK,
            // subDivZip the DPT and subDivNumber the last DCK, each zero-padded, so 7, 123 and 2
            // give DCK-00007-DPT-000123-DCK-00002. Year and regNumber go in as given, so regNumber
            // needs the dashed 3-3-6 form for the result to parse back.
            return string.Format("PFR-700-Y-{0}-ORG-{1}-DCK-{2:00000}-DPT-{3:000000}-DCK-{4:00000}.XML", year, regNumber, numberInYear, subDivZip, subDivNumber);
        }

        /// <summary>
        /// Шаблон поиска файлов сведений (для диалога выбора).
        /// </summary>
        public static string BuildNameTemplateByAny()
        {
            // Matches any name of this family, whatever the year and numbers.
            return "PFR-700-Y-*.XML";
        }
    }

    /// <summary>
    /// Имя файла ЭВД: код органа ПФР стоит в части DPT
    /// </summary>
    public class EvdLayoutPFRFileName : PFRFileName
    {
        public EvdLayoutPFRFileName(string fileName) : base(fileName)
        {
        }

        public string CodePFRAgency
        {
            // Alias of DepartmentCode: in this layout the DPT part holds the agency code.
            get { return DepartmentCode; }
        }
    }

    /// <summary>
    /// Имя файла одной из форм СЗВ (СЗВ-М, СЗВ-СТАЖ, СЗВ-КОРР, СЗВ-ИСХ)
    /// </summary>
    public class BaseSZV_FileName : PfrFormFileName
    {
        /// <summary>
        /// A non-capturing alternation of the four SZV type codes, so only reg and dep are captured
        /// and any of the four types is accepted.
        /// </summary>
        public BaseSZV_FileName(string fileName)
            : base(fileName, "(?<reg>[\\d-]+)_(?<dep>[\\d-]+)_(?:" + Code(PFRDocumentType.SZV_M) + "|" + Code(PFRDocumentType.SZV_STAGE) + "|" + Code(PFRDocumentType.SZV_KOR) + "|" + Code(PFRDocumentType.SZV_ISH) + ")")
        {
        }

        public static string BuildNameTemplateByAny()
        {
            // One wildcard per SZV type, joined with semicolons so a file dialog filter can take
            // them all at once.
            return string.Join(";", new[] { PFRDocumentType.SZV_M, PFRDocumentType.SZV_STAGE, PFRDocumentType.SZV_KOR, PFRDocumentType.SZV_ISH }
                .Select(t => Template("*_*_" + t.ToDescription())));
        }
    }
}
