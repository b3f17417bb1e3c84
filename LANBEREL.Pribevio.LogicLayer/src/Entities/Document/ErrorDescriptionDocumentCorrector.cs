/*
 * Rewrites an HTML error description so its links open from outside the portal. Site-relative href
 * and script src paths get the portal address in front, and empty anchors that point at portal
 * invoice pages get visible link text. Correct reads the whole content as UTF-8, runs three regex
 * passes in a fixed order and writes the text back; content that is not HTML is written back
 * unchanged. The order matters because the anchor pass only changes links that already start with
 * the portal address, and the first pass produces those.
 */
using System.Text.RegularExpressions;
using System.IO;
using System.Text;

namespace LANBEREL.Pribevio.LogicLayer.Entities.Document
{
    /// <summary>
    /// Корректор содержимого документа ошибки с ходом приема документов
    /// </summary>
    internal class ErrorDescriptionDocumentCorrector : IDocumentCorrector
    {
        private string _pribevioPortalAddress;

        public ErrorDescriptionDocumentCorrector(string pribevioPortalAddress)
        {
            _pribevioPortalAddress = pribevioPortalAddress;
        }

        /// <summary>
        /// Корректировка файла описания ошибки
        /// Целью корректировки является изменение ссылок, чтобы можно было открывать ошибку прямо из почты
        /// </summary>
        /// <param name="document">Документ ошибки</param>
        public void Correct(DAL.Entities.IDocument document)
        {
            // Rewinds the stream so the whole content is read, even if an earlier step left the
            // position at the end.
            document.Content.Position = 0;
            string cccc;

            // The third argument lets a byte order mark in the content take precedence over the
            // UTF-8 default.
            using (var sr = new StreamReader(document.Content, UTF8Encoding.UTF8 , true))
            {
                string content = sr.ReadToEnd();
                // A "<html" tag followed later on the same line by ">" marks the text as HTML.
                // Anything else is copied unchanged.
                if (IsHtml.IsMatch(content))
                {
                    // Pass one: every href="..." value that starts with "/" but is not exactly "/"
                    // gets the portal address in front, so href="/invoice/5" becomes
                    // href="<portal>/invoice/5".
                    cccc = hyperlinks.Replace(content, SetLocalLinkToGlobal);
                    // Pass two runs on the output of pass one, so it sees invoice links that have
                    // just been made absolute.
                    cccc = anchorTags.Replace(cccc, AnchorTagsCorrection);
                    // Pass three makes site-relative script src paths absolute, keeping each
                    // script's body.
                    cccc = scriptTags.Replace(cccc, ScriptTagsCorrection);
                }
                else
                {
                    cccc = content;
                }
            }

            // The content is cleared before the result is written, and disposing the writer
            // flushes the text into the stream.
            document.ClearContent();
            using (var sw = new StreamWriter(document.Content, UTF8Encoding.UTF8))
            {
                sw.Write(cccc);
            }
        }



        /// <summary>
        /// Evaluator for the href pass. The bare root "/" and values that do not start with "/",
        /// such as absolute URLs or "#top", are returned unchanged.
        /// </summary>
        private string SetLocalLinkToGlobal(Match m)
        {
            if (m.Groups[HYPERLINK_BODY].Value == "/")
            {
                return m.Value;
            }
            else if (!m.Groups[HYPERLINK_BODY].Value.StartsWith("/"))
            {
                return m.Value;
            }
            else
            {
                // The format puts the portal address (argument 2) between the opening href=" and
                // the path (argument 1), then adds the closing quote.
                return string.Format("{0}{2}{1}{3}", m.Groups[HYPERLINK_START], m.Groups[HYPERLINK_BODY], _pribevioPortalAddress, m.Groups[HYPERLINK_END]);

            }
        }

        /// <summary>
        /// Evaluator for the anchor pass. It rewrites a match only when the link is not "/", starts
        /// with the portal address, has no body text and contains "/invoice". In every other case
        /// the original match is returned.
        /// </summary>
        private string AnchorTagsCorrection(Match m)
        {
            if (m.Groups[ANCHOR_TAG_LINK].Value == "/")
            {
                return m.Value;
            }
            if (!m.Groups[ANCHOR_TAG_LINK].Value.StartsWith(_pribevioPortalAddress))
            {
                return m.Value;
            }
            if (m.Groups[ANCHOR_TAG_BODY].Value.Length != 0)
            {
                return m.Value;
            }
            if (!m.Groups[ANCHOR_TAG_LINK].Value.Contains("/invoice"))
            {
                return m.Value;
            }
            // Puts fixed text between the opening tag and </a>, so <a
            // href="<portal>/invoice/7"></a> becomes a clickable "Скачать отчёт" link.
            return string.Format("{0}{1}{2}Скачать отчёт{3}", m.Groups[ANCHOR_TAG_START], m.Groups[ANCHOR_TAG_LINK],
                m.Groups[ANCHOR_TAG_START_CLOSING], m.Groups[ANCHOR_TAG_END]);

        }

        /// <summary>
        /// Evaluator for the script pass. It follows the same "/" rules as the href evaluator and
        /// rebuilds the tag from its five groups, with the portal address placed before the src
        /// path.
        /// </summary>
        private string ScriptTagsCorrection(Match m)
        {
            if (m.Groups[SCRIPT_TAG_SRC].Value == "/")
            {
                return m.Value;
            }
            else if (!m.Groups[SCRIPT_TAG_SRC].Value.StartsWith("/"))
            {
                return m.Value;
            }
            else
            {
                return string.Format("{0}{2}{1}{3}{4}{5}", m.Groups[SCRIPT_TAG_START], m.Groups[SCRIPT_TAG_SRC],_pribevioPortalAddress,
                    m.Groups[SCRIPT_TAG_START_CLOSING],m.Groups[SCRIPT_TAG_BODY], m.Groups[SCRIPT_TAG_END]);

            }
        }

        /// <summary>
        /// Without RegexOptions.Singleline, "." does not match a line break, so "&lt;html" and a
        /// later "&gt;" must be on the same line.
        /// </summary>
        private static Regex IsHtml = new Regex(@".*\<html.*>", RegexOptions.Compiled);

        /// <summary>
        /// The same group names are reused across patterns; each pattern is compiled into its own
        /// Regex, so the shared names do not clash.
        /// </summary>
        private static readonly string HYPERLINK_START = "Start";
        private static readonly string ANCHOR_TAG_START = "Start";
        private static readonly string SCRIPT_TAG_START = "Start";

        private static readonly string HYPERLINK_BODY = "href";
        private static readonly string ANCHOR_TAG_LINK = "href";

        private static readonly string HYPERLINK_END = "End";
        private static readonly string ANCHOR_TAG_END = "End";
        private static readonly string SCRIPT_TAG_END = "End";

        private static readonly string ANCHOR_TAG_START_CLOSING = "StartClosing";
        private static readonly string SCRIPT_TAG_START_CLOSING = "StartClosing";

        private static readonly string ANCHOR_TAG_BODY = "Body";
        private static readonly string SCRIPT_TAG_BODY = "Body";

        private static readonly string SCRIPT_TAG_SRC = "Src";

        /// <summary>
        /// https://www.w3schools.com/tags/att_a_href.asp
        /// </summary>
        private static readonly string hyperlinkPattern = string.Format("(?<{0}>href=\")(?<{1}>.*?)(?<{2}>\")", HYPERLINK_START, HYPERLINK_BODY, HYPERLINK_END);
        /// <summary>
        /// The lazy ".*?" stops at the first closing quote, so each href value matches on its own.
        /// Only double-quoted href values match this pattern.
        /// </summary>
        private static Regex hyperlinks = new Regex(hyperlinkPattern, RegexOptions.Compiled);

        /// <summary>
        /// https://www.w3schools.com/jsref/prop_anchor_href.asp
        /// Ожидаемый результат замены
        /// Начало + ссылка + закрывающий тэг + текст + закрытие 
        /// </summary>
        private static readonly string anchorTagPattern = string.Format("(?<{0}><a[\\s]+[^>]*?href[\\s]?=[\\s\\\"\\']+)(?<{1}>.*?)(?<{2}>[\\\"\\']+.*?>)(?<{3}>[^<]+|.*?\u200C\u200B)?(?<{4}><\\/a>)",
            ANCHOR_TAG_START, ANCHOR_TAG_LINK, ANCHOR_TAG_START_CLOSING, ANCHOR_TAG_BODY, ANCHOR_TAG_END);
        /// <summary>
        /// The Body group is optional, so an anchor with nothing between its tags gives an empty
        /// Body. AnchorTagsCorrection requires that empty Body before it adds text.
        /// </summary>
        private static Regex anchorTags = new Regex(anchorTagPattern, RegexOptions.Compiled);


        /// <summary>
        /// https://www.w3schools.com/tags/att_script_src.asp
        /// Ожидаемый результат замены
        /// Начало + ссылка + закрывающий тэг + текст + закрытие 
        /// </summary>
        private static readonly string scriptTagPattern = string.Format("(?<{0}><script[\\s]+[^>]*?src[\\s]?=[\\s\\\"\\']+)(?<{1}>.*?)(?<{2}>[\\\"\\']+.*?>)(?<{3}>[^<]+|.*?\u200C\u200B)?(?<{4}><\\/script>)",
            SCRIPT_TAG_START, SCRIPT_TAG_SRC, SCRIPT_TAG_START_CLOSING, SCRIPT_TAG_BODY, SCRIPT_TAG_END);
        /// <summary>
        /// Same shape as the anchor pattern but for &lt;script ... src=...&gt;&lt;/script&gt;, with
        /// the src value captured as Src.
        /// </summary>
        private static Regex scriptTags = new Regex(scriptTagPattern, RegexOptions.Compiled);

    }
}
