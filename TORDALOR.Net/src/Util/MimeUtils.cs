/*
 * Holds the stateless text helpers that MimeEntity and MailboxAddress use for header values:
 * encoded-word encoding and decoding, splitting and quoting, parameter parsing with continuation
 * joining, and date formatting and parsing. ParseParameters uses SplitOutsideQuotes, then Unquote,
 * then DecodeWords or DecodeExtendedValue, and FormatParameters reverses this by encoding and
 * quoting each value. An unknown charset name falls back to an encoding the caller supplies.
 * Malformed encoded words are passed through literally, and unreadable dates map to
 * DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace TORDALOR.Net.Util
{
    /// <summary>
    /// Кодирование и разбор значений полей заголовка: encoded-word (RFC 2047), параметры
    /// (RFC 2045, RFC 2231) и даты (RFC 5322).
    /// </summary>
    internal static class MimeUtils
    {
        public const string CrLf = "\r\n";

        /// <summary>
        /// Group 1 is the charset, possibly with a "*language" suffix, group 2 is B or Q, and group
        /// 3 is the text. No '?' or whitespace may appear inside, so a word broken by whitespace
        /// does not match and stays literal.
        /// </summary>
        private static readonly Regex EncodedWord = new Regex(@"=\?([^?\s]+)\?([BbQq])\?([^?\s]*)\?=", RegexOptions.Compiled);

        /// <summary>
        /// Groups hold the day, the first three letters of the month, a year of 2 to 4 digits, the
        /// hour, the minute, optional seconds and an optional numeric or named zone. A leading
        /// weekday is not part of the pattern and is skipped by Match.
        /// </summary>
        private static readonly Regex DatePattern = new Regex(
            @"(\d{1,2})\s+([A-Za-z]{3})[A-Za-z]*\.?\s+(\d{2,4})\s+(\d{1,2}):(\d{2})(?::(\d{2}))?\s*([+-]\d{4}|[A-Za-z]+)?",
            RegexOptions.Compiled);

        /// <summary>
        /// Index plus one gives the month number.
        /// </summary>
        private static readonly string[] Months = { "jan", "feb", "mar", "apr", "may", "jun", "jul", "aug", "sep", "oct", "nov", "dec" };

        /// <summary>
        /// Кодировка по имени; неизвестное или пустое имя дает <paramref name="fallback"/>.
        /// </summary>
        public static Encoding GetEncoding(string charset, Encoding fallback)
        {
            if (string.IsNullOrWhiteSpace(charset)) return fallback;
            try
            {
                // Surrounding whitespace and quotes are stripped, so a quoted "utf-8" still
                // resolves.
                return Encoding.GetEncoding(charset.Trim().Trim('"'));
            }
            catch (ArgumentException)
            {
                return fallback;
            }
        }

        /// <summary>
        /// Байты раздела заголовков: UTF-8, а если он недопустим, то Windows-1251.
        /// </summary>
        public static string DecodeHeaderBytes(byte[] buffer, int offset, int count)
        {
            try
            {
                // The throwing UTF-8 decoder makes invalid bytes raise an exception instead of
                // becoming replacement characters, and that exception triggers the fallback.
                return new UTF8Encoding(false, true).GetString(buffer, offset, count);
            }
            catch (DecoderFallbackException)
            {
                return Encoding.GetEncoding(1251).GetString(buffer, offset, count);
            }
        }

        public static bool IsAscii(string text)
        {
            foreach (var c in text)
            {
                if (c > 127) return false;
            }
            return true;
        }

        /// <summary>
        /// Текст с символами вне ASCII становится последовательностью encoded-word в UTF-8,
        /// каждое не длиннее 45 байт исходного текста; текст ASCII остается как есть.
        /// </summary>
        public static string EncodeWords(string text)
        {
            // Null and pure ASCII are returned unchanged.
            if (text == null || IsAscii(text)) return text;

            var result = new StringBuilder();
            int start = 0;
            while (start < text.Length)
            {
                int length = 0;
                int bytes = 0;
                while (start + length < text.Length)
                {
                    // A surrogate pair is measured as one unit so that a chunk never splits it.
                    int charLength = char.IsHighSurrogate(text[start + length]) && start + length + 1 < text.Length ? 2 : 1;
                    int charBytes = Encoding.UTF8.GetByteCount(text.ToCharArray(start + length, charLength));
                    // The length > 0 test lets a single character over the limit still form a
                    // chunk, so the loop always advances. Thirty 2-byte Cyrillic letters give a
                    // chunk of 22 letters (44 bytes), then one of 8.
                    if (length > 0 && bytes + charBytes > 45) break;
                    bytes += charBytes;
                    length += charLength;
                }

                // Chunks are joined with CRLF and a space, which forms a folded header;
                // DecodeWords drops that whitespace between adjacent words when reading.
                if (result.Length > 0) result.Append(CrLf).Append(' ');
                result.Append("=?utf-8?B?")
                      .Append(Convert.ToBase64String(Encoding.UTF8.GetBytes(text.Substring(start, length))))
                      .Append("?=");
                start += length;
            }
            return result.ToString();
        }

        /// <summary>
        /// Раскрывает encoded-word; пробелы между двумя соседними encoded-word отбрасываются.
        /// </summary>
        public static string DecodeWords(string text)
        {
            // Text without "=?" cannot contain an encoded word, so it is returned as is.
            if (string.IsNullOrEmpty(text) || text.IndexOf("=?", StringComparison.Ordinal) < 0) return text;

            var result = new StringBuilder();
            int position = 0;
            bool previousWasEncoded = false;
            foreach (Match match in EncodedWord.Matches(text))
            {
                string between = text.Substring(position, match.Index - position);
                // A gap is dropped only when it is whitespace between two successfully decoded
                // words; a gap after a failed word is kept.
                if (!(previousWasEncoded && between.Trim().Length == 0)) result.Append(between);

                string charset = match.Groups[1].Value;
                int languageStart = charset.IndexOf('*');
                // An RFC 2231 language suffix such as "*en" is cut off before the charset lookup.
                if (languageStart >= 0) charset = charset.Substring(0, languageStart);
                var encoding = GetEncoding(charset, Encoding.Default);

                byte[] bytes;
                try
                {
                    bytes = char.ToUpperInvariant(match.Groups[2].Value[0]) == 'B'
                        ? Convert.FromBase64String(match.Groups[3].Value)
                        : DecodeQEncoding(match.Groups[3].Value);
                }
                catch (FormatException)
                {
                    // Invalid base64 leaves the whole word literal and clears the flag, so the
                    // next gap is kept.
                    result.Append(match.Value);
                    position = match.Index + match.Length;
                    previousWasEncoded = false;
                    continue;
                }

                result.Append(encoding.GetString(bytes));
                position = match.Index + match.Length;
                previousWasEncoded = true;
            }
            // Text after the last match, or all of it when nothing matched, is appended.
            result.Append(text.Substring(position));
            return result.ToString();
        }

        private static byte[] DecodeQEncoding(string text)
        {
            var bytes = new List<byte>(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '_')
                {
                    // In Q encoding '_' stands for a space.
                    bytes.Add(0x20);
                }
                else if (c == '=' && i + 2 < text.Length && IsHex(text[i + 1]) && IsHex(text[i + 2]))
                {
                    bytes.Add(Convert.ToByte(text.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else
                {
                    bytes.Add((byte)c);
                }
            }
            return bytes.ToArray();
        }

        public static bool IsHex(char c)
        {
            return (c >= '0' && c <= '9') || (c >= 'A' && c <= 'F') || (c >= 'a' && c <= 'f');
        }

        /// <summary>
        /// Делит строку по разделителю вне кавычек, угловых и круглых скобок.
        /// </summary>
        public static List<string> SplitOutsideQuotes(string text, char separator)
        {
            var parts = new List<string>();
            var current = new StringBuilder();
            bool quoted = false;
            int angle = 0, comment = 0;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    current.Append(c);
                    // Inside quotes a backslash copies the next character, so an escaped quote
                    // does not end the quoted run.
                    if (c == '\\' && i + 1 < text.Length) current.Append(text[++i]);
                    else if (c == '"') quoted = false;
                    continue;
                }

                // Quotes and brackets are tracked but also kept in the output; only the separator
                // itself is dropped.
                if (c == '"') quoted = true;
                else if (c == '<') angle++;
                else if (c == '>' && angle > 0) angle--;
                else if (c == '(') comment++;
                else if (c == ')' && comment > 0) comment--;
                else if (c == separator && angle == 0 && comment == 0)
                {
                    parts.Add(current.ToString());
                    current.Clear();
                    continue;
                }
                current.Append(c);
            }
            // The list always has at least one element, and empty input gives one empty string,
            // which is why parts[0] is safe in ParseParameters.
            parts.Add(current.ToString());
            return parts;
        }

        /// <summary>
        /// Снимает кавычки quoted-string и экранирование внутри них.
        /// </summary>
        public static string Unquote(string text)
        {
            text = text.Trim();
            // Text not fully enclosed in quotes is returned trimmed but otherwise unchanged.
            if (text.Length < 2 || text[0] != '"' || text[text.Length - 1] != '"') return text;

            var result = new StringBuilder(text.Length);
            for (int i = 1; i < text.Length - 1; i++)
            {
                // A backslash is dropped and the character after it kept; a backslash just before
                // the closing quote stays.
                if (text[i] == '\\' && i + 1 < text.Length - 1) i++;
                result.Append(text[i]);
            }
            return result.ToString();
        }

        public static string Quote(string text)
        {
            // Backslashes are escaped before quotes so that the escapes added for quotes are not
            // doubled.
            return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// Разбирает значение вида "тип; имя=значение; ...": возвращает параметры в порядке
        /// следования, с собранными продолжениями и раскрытыми кодировками RFC 2231 и RFC 2047.
        /// </summary>
        public static List<KeyValuePair<string, string>> ParseParameters(string headerValue, out string value)
        {
            var parameters = new List<KeyValuePair<string, string>>();
            var parts = SplitOutsideQuotes(headerValue ?? string.Empty, ';');
            // The main value is the first segment, trimmed; empty or null input gives an empty
            // value and no parameters.
            value = parts[0].Trim();

            var continued = new SortedDictionary<int, KeyValuePair<bool, string>>();
            string continuedName = null;
            for (int i = 1; i < parts.Count; i++)
            {
                int equals = parts[i].IndexOf('=');
                // Segments with no '=' or starting with '=' are ignored.
                if (equals <= 0) continue;
                string name = parts[i].Substring(0, equals).Trim();
                string rawValue = parts[i].Substring(equals + 1).Trim();

                // A trailing '*' marks an RFC 2231 extended value, encoded as
                // charset'language'%XX.
                bool extended = name.EndsWith("*", StringComparison.Ordinal);
                if (extended) name = name.Substring(0, name.Length - 1);

                int star = name.IndexOf('*');
                int section;
                // "name*N" with a numeric N is one section of a continued value; for example,
                // title*0="ab"; title*1="cd" gives title=abcd.
                if (star > 0 && int.TryParse(name.Substring(star + 1), NumberStyles.None, CultureInfo.InvariantCulture, out section))
                {
                    continuedName = name.Substring(0, star);
                    // Extended sections are kept raw, because only the first one carries the
                    // charset for decoding.
                    continued[section] = new KeyValuePair<bool, string>(extended, extended ? rawValue : Unquote(rawValue));
                    continue;
                }

                parameters.Add(new KeyValuePair<string, string>(name,
                    extended ? DecodeExtendedValue(rawValue, true) : DecodeWords(Unquote(rawValue))));
            }

            if (continuedName != null)
            {
                var joined = new StringBuilder();
                bool first = true;
                // SortedDictionary yields sections by number, so sections that arrive out of order
                // still join correctly; a repeated number keeps the last value.
                foreach (var section in continued.Values)
                {
                    joined.Append(section.Key ? DecodeExtendedValue(section.Value, first) : section.Value);
                    first = false;
                }
                // The joined parameter is added after all plain parameters, wherever its sections
                // appeared.
                parameters.Add(new KeyValuePair<string, string>(continuedName, DecodeWords(joined.ToString())));
            }
            return parameters;
        }

        /// <summary>
        /// Значение RFC 2231: charset'язык'%XX...; кодировка указывается только в первой части.
        /// </summary>
        private static string DecodeExtendedValue(string text, bool withCharset)
        {
            var encoding = Encoding.UTF8;
            if (withCharset)
            {
                int first = text.IndexOf('\'');
                int second = first >= 0 ? text.IndexOf('\'', first + 1) : -1;
                // Without two quote marks the whole text is treated as data and decoded as UTF-8.
                if (second > first)
                {
                    // An unknown charset falls back to UTF-8.
                    encoding = GetEncoding(text.Substring(0, first), Encoding.UTF8);
                    text = text.Substring(second + 1);
                }
            }

            var bytes = new List<byte>(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '%' && i + 2 < text.Length && IsHex(text[i + 1]) && IsHex(text[i + 2]))
                {
                    bytes.Add(Convert.ToByte(text.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else
                {
                    // Characters other than a valid %XX are taken as single raw bytes.
                    bytes.Add((byte)text[i]);
                }
            }
            return encoding.GetString(bytes.ToArray());
        }

        public static string FormatParameters(string value, IEnumerable<KeyValuePair<string, string>> parameters)
        {
            var result = new StringBuilder(value);
            foreach (var parameter in parameters)
            {
                // Every value is quoted, and non-ASCII values first become encoded words.
                result.Append("; ").Append(parameter.Key).Append('=').Append(Quote(EncodeWords(parameter.Value)));
            }
            return result.ToString();
        }

        /// <summary>
        /// Дата в виде RFC 5322, например "Mon, 02 Jan 2006 15:04:05 +0300".
        /// </summary>
        public static string FormatDate(DateTime date)
        {
            // A Utc value is written with +0000; a Local or Unspecified value gets the local
            // offset valid on that date, so daylight saving is respected.
            TimeSpan offset = date.Kind == DateTimeKind.Utc ? TimeSpan.Zero : TimeZoneInfo.Local.GetUtcOffset(date);
            // Sign and magnitude are taken separately, so an offset of -3:30 is written as
            // "-0330".
            string zone = (offset < TimeSpan.Zero ? "-" : "+") + Math.Abs(offset.Hours).ToString("00") + Math.Abs(offset.Minutes).ToString("00");
            // Invariant culture gives English day and month names regardless of the system
            // culture.
            return date.ToString("ddd, dd MMM yyyy HH:mm:ss ", CultureInfo.InvariantCulture) + zone;
        }

        /// <summary>
        /// Разбирает дату RFC 5322 (комментарии, день недели и секунды необязательны) в местное
        /// время; неразборчивая дата дает <see cref="DateTime.MinValue"/>.
        /// </summary>
        public static DateTime ParseDate(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return DateTime.MinValue;
            // Comments are replaced with spaces, without nesting, before matching.
            text = Regex.Replace(text, @"\([^)]*\)", " ");

            var match = DatePattern.Match(text);
            // month is 0 when nothing matches or the month abbreviation is unknown; the general
            // parser is tried instead.
            int month = match.Success ? Array.IndexOf(Months, match.Groups[2].Value.ToLowerInvariant()) + 1 : 0;
            if (month == 0)
            {
                DateTime parsed;
                return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed) ? parsed : DateTime.MinValue;
            }

            int year = int.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture);
            // Two-digit years below 50 map to 20xx and others to 19xx, so "05" gives 2005 and "99"
            // gives 1999.
            if (match.Groups[3].Value.Length <= 2) year += year < 50 ? 2000 : 1900;
            int day = int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            int hour = int.Parse(match.Groups[4].Value, CultureInfo.InvariantCulture);
            int minute = int.Parse(match.Groups[5].Value, CultureInfo.InvariantCulture);
            int second = match.Groups[6].Success ? int.Parse(match.Groups[6].Value, CultureInfo.InvariantCulture) : 0;

            try
            {
                // Impossible values, such as 31 Feb or a zone beyond the allowed offset range,
                // throw and are mapped to MinValue below.
                return new DateTimeOffset(year, month, day, hour, minute, second, ParseZone(match.Groups[7].Value)).LocalDateTime;
            }
            catch (ArgumentOutOfRangeException)
            {
                return DateTime.MinValue;
            }
        }

        private static TimeSpan ParseZone(string zone)
        {
            // "+HHMM" or "-HHMM"; for example "-0500" gives minus five hours.
            if (zone.Length == 5 && (zone[0] == '+' || zone[0] == '-'))
            {
                var offset = new TimeSpan(int.Parse(zone.Substring(1, 2), CultureInfo.InvariantCulture),
                                          int.Parse(zone.Substring(3, 2), CultureInfo.InvariantCulture), 0);
                return zone[0] == '-' ? offset.Negate() : offset;
            }

            switch (zone.ToUpperInvariant())
            {
                case "EDT": return TimeSpan.FromHours(-4);
                case "EST": case "CDT": return TimeSpan.FromHours(-5);
                case "CST": case "MDT": return TimeSpan.FromHours(-6);
                case "MST": case "PDT": return TimeSpan.FromHours(-7);
                case "PST": return TimeSpan.FromHours(-8);
                case "MSK": return TimeSpan.FromHours(3);
                // Unknown names, UT, GMT and an empty zone all count as UTC.
                default: return TimeSpan.Zero;
            }
        }
    }
}
