using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace TORDALOR.Tax.RepositoryXml
{
    /// <summary>
    /// Shared name patterns, regexes and document-type codes for the repository.
    /// </summary>
    public abstract class Constants
    {
        public const string DatePattern = "dd.MM.yyyy";
        public const string TimePattern = "HH.mm.ss";
        /// <summary>
        /// The unescaped dots match any character, so "01-02-2020" matches as well as "01.02.2020".
        /// </summary>
        public const string DatePatternRe = @"(?<day>\d{2}).(?<mounth>\d{2}).(?<year>\d{4})";
        public const string TimePatternRe = @"(?<hour>\d{2}).(?<min>\d{2}).(?<sec>\d{2})";
        public const string BroadcastTaxCode = "0000";

        /// <summary>
        /// Index 1 is used twice, so five format arguments fill six slots, e.g. PO_a_b_b_c_d_e.
        /// </summary>
        public const string SendDateConfirmNamePattern = "PO_{0}_{1}_{1}_{2}_{3}_{4}";

        public const string SendDateConfirmNameStatementPattern = "PD_{0}_{1}_{1}_{2}_{3}_{4}";

        /// <summary>
        /// The relay variant takes six separate arguments in place of the repeated one.
        /// </summary>
        public const string SendDateConfirmNamePatternRelay = "PO_{0}_{1}_{2}_{3}_{4}_{5}";

        public const string SendDateConfirmNameStatementPatternRelay = "PD_{0}_{1}_{2}_{3}_{4}_{5}";

        /// <summary>
        /// Codes listed here are matched as exact seven-digit strings; changing a code changes
        /// which documents fall into this set.
        /// </summary>
        public static readonly IEnumerable<string> REQUIREMENT_ATTACHMENT_KNDS = new []
        {
            "1165013", // декларация
            "1165050", // декларация по акцизам предприятий-импортеров
            "1165009", // декларация по акцизам прочих налогоплательщиков
            "1160031", // декларация НДС лиц перемещающих товар
            "1160071", // декларация по налогу на прибыль организаций
            "1160073", // расчет по налогу на прибыль организаций
            "1165010", // декларация по налогу на имущество
            "1160087", // налоговая декларация по земельному налогу
            "1160084", // налоговая декларация по транспортному налогу
            "1160085", // налоговая декларация по водному налогу
            "1165014", // декларация по НДФЛ
            "1165015", // расчёт сумм НДФЛ, удержанных по месту работы
            "1165017", // расчёт сумм НДФЛ и страховых взносов, удержанных по месту работы
            "1160099", // расчет по страховым взносам
            "1160076", // декларация по налогу, уплачиваемому в связи с применением УСНО
            "1165049", // декларация по НДС
            "1165052", // декларация по акцизам на нефтяное сырье
            "1165019", // декларация по ЕСХН
            "1165020", // декларация по ЕНВД
            "1165021", // декларация по НДПИ
            "1165037", // декларация по водному налогу
            "1165038", // декларация по налогу на игорный бизнес
            "1165039", // декларация по ЕНВД для уплаты сбора на нужды образовательных учреждений
            "1165031", // декларация налоговых агентов по налогу на операции с ценными бумагами
            "1165032", // декларация по налогу на операции с ценными бумагами
            "1165033",
            "1160100", // Расчет по страховым взносам плательщиков страховых взносов
            "1160098"  // индивидуальная карточка учета сумм начисленных выплат и иных вознаграждений в пользу физ. лица и сумм начисленных страх.взносов
        };

        /// <summary>
        /// The regexes are compiled once here; RegexOptions.Compiled makes the first use of the
        /// type slower and later matches faster.
        /// </summary>
        static Constants()
        {
            DateRe = new Regex(DatePatternRe, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
            TimeRe = new Regex(TimePatternRe, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
        }

        /// <summary>
        /// RequestKnd appears in this list as well, so both must change together.
        /// </summary>
        public static readonly List<string> REQUESTS = new List<string>() { "1184049", "1166101", "1184051" };

        public static Regex DateRe;
        public static Regex TimeRe;

        /// <summary>
        /// Algorithm identifier for CMS encryption built from this OID and friendly name.
        /// </summary>
        public static AlgorithmIdentifier EncodeIdentifier =
            new AlgorithmIdentifier(new Oid("1.2.643.2.2.21", "ГОСТ 28147-89"));

        public const string Ndfl2RegistryKnd = "1151078_registry";

        public const string RequestKnd = "1166101";

        public const string BUHKND = "0710099";

        public const string OBRKND = "1166102";

        public const string SIMPLBUHKND = "0710096";

        public const string NOTIFICATION = "1120459";
        public const string COMPLAINT_KND = "1110121";
        public const string IU_SOGLTRISX_KND = "1184014";
        public const string PROCURATION_KND = "1110310";
        public const string PROFIT_KND = "1151006";
        public const string EXPLANATION_KND = "1150129";
    }
}
