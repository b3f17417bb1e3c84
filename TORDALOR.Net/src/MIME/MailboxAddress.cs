/*
 * Holds one mailbox as a display name and an address, both never null, and converts between that
 * and header text. Parse accepts the angle-bracket form or a bare address, strips comments and
 * quoting, and decodes encoded words in the name. ToHeaderString does the reverse, encoding or
 * quoting the name only when needed.
 */
using System;
using TORDALOR.Net.Util;

namespace TORDALOR.Net.MIME
{
    /// <summary>
    /// Почтовый ящик: отображаемое имя и адрес.
    /// </summary>
    public class MailboxAddress
    {
        /// <summary>
        /// A display name containing any of these characters is written as a quoted string.
        /// </summary>
        private const string Specials = "()<>[]:;@\\,.\"";

        public MailboxAddress(string emailAddress) : this(string.Empty, emailAddress)
        {
        }

        public MailboxAddress(string displayName, string emailAddress)
        {
            DisplayName = displayName ?? string.Empty;
            EmailAddress = emailAddress ?? string.Empty;
        }

        public string DisplayName { get; private set; }

        public string EmailAddress { get; private set; }

        /// <summary>
        /// Разбирает "Имя &lt;адрес&gt;", "&lt;адрес&gt;" или "адрес"; без '@' - не ящик (null).
        /// </summary>
        internal static MailboxAddress Parse(string text)
        {
            text = text.Trim();
            // The last '<' is used, so the address is taken from the final bracket pair.
            int open = text.LastIndexOf('<');
            int close = open >= 0 ? text.IndexOf('>', open) : -1;
            if (open >= 0 && close > open)
            {
                string address = text.Substring(open + 1, close - open - 1).Trim();
                string display = MimeUtils.DecodeWords(MimeUtils.Unquote(RemoveComments(text.Substring(0, open))));
                // '@' must exist and must not be the first character, so "Name <@x>" and "Name <>"
                // give null.
                return address.IndexOf('@') > 0 ? new MailboxAddress(display.Trim(), address) : null;
            }

            text = RemoveComments(text).Trim();
            // A bare address must contain no space once comments are removed, so "a@b (Bob)" gives
            // "a@b" and "Bob a@b" gives null.
            return text.IndexOf('@') > 0 && text.IndexOf(' ') < 0 ? new MailboxAddress(text) : null;
        }

        private static string RemoveComments(string text)
        {
            int start;
            while ((start = text.IndexOf('(')) >= 0)
            {
                int end = text.IndexOf(')', start);
                // Each comment runs from the first '(' to the next ')', without nesting; an
                // unclosed '(' is left in the text.
                if (end < 0) break;
                text = text.Remove(start, end - start + 1);
            }
            return text;
        }

        internal string ToHeaderString()
        {
            if (DisplayName.Length == 0) return EmailAddress;

            string display;
            // Non-ASCII names become encoded words rather than quoted strings; an ASCII name is
            // quoted only if it has a special, so "Doe, John" is written as "Doe, John" in quotes.
            if (!MimeUtils.IsAscii(DisplayName)) display = MimeUtils.EncodeWords(DisplayName);
            else if (DisplayName.IndexOfAny(Specials.ToCharArray()) >= 0) display = MimeUtils.Quote(DisplayName);
            else display = DisplayName;
            return display + " <" + EmailAddress + ">";
        }

        public override string ToString()
        {
            // The name appears unencoded and unquoted here, so this form is for display and not
            // for headers.
            return DisplayName.Length == 0 ? EmailAddress : DisplayName + " <" + EmailAddress + ">";
        }
    }
}
