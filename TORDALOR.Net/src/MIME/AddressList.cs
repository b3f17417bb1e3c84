using System.Collections.Generic;
using System.Linq;
using TORDALOR.Net.Util;

namespace TORDALOR.Net.MIME
{
    /// <summary>
    /// Список адресов поля заголовка (From, Reply-To, To).
    /// </summary>
    public class AddressList
    {
        private readonly List<MailboxAddress> _mailboxes = new List<MailboxAddress>();

        /// <summary>
        /// Значение поля в том виде, в каком оно пришло; сбрасывается при добавлении адреса.
        /// </summary>
        private string _headerValue;

        public void Add(MailboxAddress mailbox)
        {
            _mailboxes.Add(mailbox);
            _headerValue = null;
        }

        /// <summary>
        /// Разобранные почтовые ящики.
        /// </summary>
        public IList<MailboxAddress> Mailboxes
        {
            get { return _mailboxes.AsReadOnly(); }
        }

        /// <summary>
        /// Текст поля целиком (раскодированный), в том числе когда ни одного ящика разобрать не
        /// удалось.
        /// </summary>
        public string RawAddress
        {
            get
            {
                return _headerValue != null
                    ? MimeUtils.DecodeWords(_headerValue).Trim()
                    : string.Join(", ", _mailboxes.Select(m => m.ToString()));
            }
        }

        /// <summary>
        /// Адреса разделены запятыми вне кавычек и скобок; имя группы ("группа:") и ее конец
        /// (";") отбрасываются.
        /// </summary>
        internal static AddressList Parse(string headerValue)
        {
            var list = new AddressList();
            foreach (var part in MimeUtils.SplitOutsideQuotes(headerValue, ','))
            {
                string text = part;
                int colon = IndexOfGroupColon(text);
                if (colon >= 0) text = text.Substring(colon + 1);
                text = text.TrimEnd().TrimEnd(';');
                if (text.Trim().Length == 0) continue;

                var mailbox = MailboxAddress.Parse(text);
                if (mailbox != null) list._mailboxes.Add(mailbox);
            }
            list._headerValue = headerValue;
            return list;
        }

        private static int IndexOfGroupColon(string text)
        {
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '"') quoted = !quoted;
                else if (!quoted && (text[i] == '<' || text[i] == '@')) return -1;
                else if (!quoted && text[i] == ':') return i;
            }
            return -1;
        }

        internal string ToHeaderString()
        {
            return _headerValue ?? string.Join(", ", _mailboxes.Select(m => m.ToHeaderString()));
        }
    }
}
