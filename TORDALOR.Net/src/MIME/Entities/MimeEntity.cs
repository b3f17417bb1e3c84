/*
 * Holds one MIME entity as an ordered header collection plus a separate body object, and exposes
 * typed properties that read and write header fields. Address fields are parsed once into cached
 * list objects, and when the entity is written the cached list text replaces whatever is stored in
 * the header, so the header only needs an entry to fix the field's position. Structured fields
 * such as Content-Type go through a parse, modify and reformat cycle that keeps their other
 * parameters. Parse splits a byte range into header and body, keeps the body bytes as they
 * arrived, and for a multipart type with a boundary parses each part recursively into the child
 * collection. FirstTextPart and CollectAttachments later walk that child collection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using TORDALOR.Net.MIME.Container;
using TORDALOR.Net.MIME.Contents;
using TORDALOR.Net.MIME.Entities.MainEntityFields;
using TORDALOR.Net.Util;

namespace TORDALOR.Net.MIME.Entities
{
    /// <summary>
    /// Сущность MIME: заголовок и тело. Свойства читают и пишут поля заголовка; составная
    /// (multipart) сущность содержит части.
    /// </summary>
    public class MimeEntity
    {
        /// <summary>
        /// These names serve both as header keys and as keys of the address-list cache, which
        /// compares keys ignoring case.
        /// </summary>
        private const string FromField = "From";
        private const string ReplyToField = "Reply-To";
        private const string ToField = "To";
        private const string ContentTypeField = "Content-Type";
        private const string ContentDispositionField = "Content-Disposition";
        private const string ContentTransferEncodingField = "Content-Transfer-Encoding";

        /// <summary>
        /// Fields stay in insertion order; for an address field the stored value may be an empty
        /// entry, because the cached list is what ToStream writes.
        /// </summary>
        private readonly HeaderFieldCollection _header = new HeaderFieldCollection();
        /// <summary>
        /// An entry here overrides the header text of the same field at write time.
        /// </summary>
        private readonly Dictionary<string, AddressList> _addressLists = new Dictionary<string, AddressList>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Filled by ParseParts; used by FirstTextPart and CollectAttachments.
        /// </summary>
        private readonly MimeEntityCollection _childEntities = new MimeEntityCollection();
        /// <summary>
        /// Parse replaces this object entirely; the data setters write into it.
        /// </summary>
        private EntityBody _body = new EntityBody();

        #region Адреса

        /// <summary>
        /// Reads null when the field is absent; assigning null removes both the field and its
        /// cached list.
        /// </summary>
        public AddressList From
        {
            get { return GetAddressList(FromField); }
            set { SetAddressList(FromField, value); }
        }

        public AddressList ReplyTo
        {
            get { return GetAddressList(ReplyToField); }
            set { SetAddressList(ReplyToField, value); }
        }

        public AddressList To
        {
            get { return GetAddressList(ToField); }
            set { SetAddressList(ToField, value); }
        }

        /// <summary>
        /// Список хранится объектом, поэтому адреса, добавленные после присваивания, тоже
        /// попадают в письмо.
        /// </summary>
        private AddressList GetAddressList(string name)
        {
            // The cache is checked first, so after the first access the raw header text of this
            // field is never parsed again.
            AddressList list;
            if (_addressLists.TryGetValue(name, out list)) return list;

            // Setting the same field later through the indexer changes only the raw text, not an
            // already cached list, and ToStream writes the cached list.
            string value = _header.Get(name);
            if (value == null) return null;
            list = AddressList.Parse(value);
            _addressLists[name] = list;
            return list;
        }

        private void SetAddressList(string name, AddressList value)
        {
            if (value == null)
            {
                _addressLists.Remove(name);
                _header.Remove(name);
                return;
            }
            _addressLists[name] = value;
            // An empty value is added only when the field is missing, so an existing field keeps
            // its place; ToStream replaces it with the list's text.
            if (_header.Find(name) == null) _header.Add(name, string.Empty);
        }

        #endregion

        #region Поля заголовка

        /// <summary>
        /// Значение поля заголовка (раскодированное) или null, если поля нет; null удаляет поле.
        /// </summary>
        public string this[string fieldName]
        {
            get
            {
                // The collection holds the text as stored, possibly with encoded words, so
                // decoding and trimming happen on every read.
                string value = _header.Get(fieldName);
                return value == null ? null : MimeUtils.DecodeWords(value).Trim();
            }
            // Non-ASCII text is stored as UTF-8 encoded words and ASCII text as is; EncodeWords
            // returns null for null, so a null value reaches Set unchanged.
            set { _header.Set(fieldName, MimeUtils.EncodeWords(value)); }
        }

        public string Subject
        {
            get { return this["Subject"]; }
            set { this["Subject"] = value; }
        }

        /// <summary>
        /// Дата письма в местном времени; без поля Date - <see cref="DateTime.MinValue"/>.
        /// </summary>
        public DateTime Date
        {
            // FormatDate writes the local offset unless the value's Kind is Utc, and ParseDate
            // returns local time, so a round trip keeps the instant to the second.
            get { return MimeUtils.ParseDate(this["Date"]); }
            set { this["Date"] = MimeUtils.FormatDate(value); }
        }

        public string MimeVersion
        {
            get { return this["MIME-Version"]; }
            set { this["MIME-Version"] = value; }
        }

        public string MessageID
        {
            get { return this["Message-ID"]; }
            set { this["Message-ID"] = value; }
        }

        public string XMessageID
        {
            get { return this["X-Message-ID"]; }
            set { this["X-Message-ID"] = value; }
        }

        public string XTypeInfo
        {
            get { return this["X-Type-Info"]; }
            set { this["X-Type-Info"] = value; }
        }

        public string XTaxType
        {
            get { return this["X-Tax-Type"]; }
            set { this["X-Tax-Type"] = value; }
        }

        public string XTaxSender
        {
            get { return this["X-Tax-Sender"]; }
            set { this["X-Tax-Sender"] = value; }
        }

        public string XTaxReceiver
        {
            get { return this["X-Tax-Receiver"]; }
            set { this["X-Tax-Receiver"] = value; }
        }

        public string XTaxSystem
        {
            get { return this["X-Tax-System"]; }
            set { this["X-Tax-System"] = value; }
        }

        /// <summary>
        /// Content-Length; без поля - 0.
        /// </summary>
        public long ContentLength
        {
            get
            {
                long length;
                // Surrounding whitespace and a sign are accepted; missing, non-numeric or
                // overflowing text gives 0, the same as an absent field.
                return long.TryParse(this["Content-Length"], NumberStyles.Integer, CultureInfo.InvariantCulture, out length) ? length : 0;
            }
            // Invariant culture keeps the digits free of group separators.
            set { this["Content-Length"] = value.ToString(CultureInfo.InvariantCulture); }
        }

        #endregion

        #region Content-Type, Content-Disposition, Content-Transfer-Encoding

        /// <summary>
        /// Тип содержимого; без поля - text/plain (RFC 2045), неизвестный тип - 0. Присваивание
        /// сохраняет параметры поля.
        /// </summary>
        public MediaType_enum ContentType
        {
            get
            {
                // Only the part before the first ';' is compared, lowercased; for example
                // "Text/HTML; charset=utf-8" becomes "text/html" and maps to Text, while
                // "multipart/mixed" or "image/png" map to 0.
                string type = (GetStructuredValue(ContentTypeField) ?? "text/plain").ToLowerInvariant();
                if (type == "text/plain") return MediaType_enum.Text_plain;
                if (type.StartsWith("text/", StringComparison.Ordinal)) return MediaType_enum.Text;
                if (type == "application/octet-stream") return MediaType_enum.Application_octet_stream;
                if (type.StartsWith("application/", StringComparison.Ordinal)) return MediaType_enum.Application;
                return 0;
            }
            set
            {
                string type;
                // Only the two generic defaults can be written. Text is tested first, so it wins
                // if Contains reports both, and a value for which Contains reports neither is
                // rejected.
                if (value.Contains(MediaType_enum.Text)) type = "text/plain";
                else if (value.Contains(MediaType_enum.Application)) type = "application/octet-stream";
                else throw new ArgumentOutOfRangeException("value", value, null);
                // A null parameter name keeps every existing parameter, such as charset or
                // boundary, in its place.
                SetStructuredValue(ContentTypeField, type, null, null);
            }
        }

        /// <summary>
        /// Параметр name поля Content-Type.
        /// </summary>
        public string ContentType_Name
        {
            get { return GetParameter(ContentTypeField, "name"); }
            set { SetStructuredValue(ContentTypeField, null, "name", value); }
        }

        /// <summary>
        /// Параметр charset поля Content-Type; он же задает кодировку <see cref="DataText"/>.
        /// </summary>
        public string ContentType_CharSet
        {
            get { return GetParameter(ContentTypeField, "charset"); }
            set { SetStructuredValue(ContentTypeField, null, "charset", value); }
        }

        public ContentDisposition_enum ContentDisposition
        {
            get
            {
                // Any other value, such as inline, and a missing field both read as 0.
                return string.Equals(GetStructuredValue(ContentDispositionField), "attachment", StringComparison.OrdinalIgnoreCase)
                    ? ContentDisposition_enum.Attachment
                    : 0;
            }
            set
            {
                if (value != ContentDisposition_enum.Attachment) throw new ArgumentOutOfRangeException("value", value, null);
                SetStructuredValue(ContentDispositionField, "attachment", null, null);
            }
        }

        /// <summary>
        /// Параметр filename поля Content-Disposition.
        /// </summary>
        public string ContentDisposition_FileName
        {
            get { return GetParameter(ContentDispositionField, "filename"); }
            set { SetStructuredValue(ContentDispositionField, null, "filename", value); }
        }

        public ContentTransferEncoding_enum ContentTransferEncoding
        {
            get
            {
                // The value is read through the indexer, so it is decoded and trimmed; 7bit,
                // quoted-printable or no field at all read as 0.
                return string.Equals(this[ContentTransferEncodingField], "base64", StringComparison.OrdinalIgnoreCase)
                    ? ContentTransferEncoding_enum.Base64
                    : 0;
            }
            set
            {
                if (value != ContentTransferEncoding_enum.Base64) throw new ArgumentOutOfRangeException("value", value, null);
                this[ContentTransferEncodingField] = "base64";
            }
        }

        private string GetStructuredValue(string fieldName)
        {
            string value;
            // Returns null rather than an empty string for an absent field, so callers can apply
            // their own default with ??; for "text/plain; charset=x" it returns "text/plain".
            MimeUtils.ParseParameters(_header.Get(fieldName), out value);
            return _header.Get(fieldName) == null ? null : value;
        }

        private string GetParameter(string fieldName, string parameterName)
        {
            string value;
            // Continued and RFC 2231 parameters arrive already joined and decoded from
            // ParseParameters; the first case-insensitive match wins, and a missing field or
            // parameter gives null.
            return MimeUtils.ParseParameters(_header.Get(fieldName), out value)
                .Where(p => string.Equals(p.Key, parameterName, StringComparison.OrdinalIgnoreCase))
                .Select(p => p.Value)
                .FirstOrDefault();
        }

        /// <summary>
        /// Меняет значение поля (если <paramref name="value"/> не null) или один его параметр
        /// (null удаляет параметр), остальное оставляя как было. Поле без значения получает
        /// значение по умолчанию: text/plain для Content-Type, attachment для Content-Disposition.
        /// </summary>
        private void SetStructuredValue(string fieldName, string value, string parameterName, string parameterValue)
        {
            string current;
            var parameters = MimeUtils.ParseParameters(_header.Get(fieldName), out current);
            if (value == null)
            {
                // This keeps a parameter-only change on a missing or empty field from producing a
                // value that starts with ';'. For example, setting ContentType_CharSet to "utf-8"
                // with no field gives "text/plain; charset="utf-8"", and any field other than
                // Content-Type defaults to attachment.
                value = current.Length > 0 ? current : (fieldName == ContentTypeField ? "text/plain" : "attachment");
            }

            if (parameterName != null)
            {
                // Only the first match is removed, so later duplicates of the same parameter stay;
                // a replaced parameter keeps the original position, and a new one is appended.
                int index = parameters.FindIndex(p => string.Equals(p.Key, parameterName, StringComparison.OrdinalIgnoreCase));
                if (index >= 0) parameters.RemoveAt(index);
                if (parameterValue != null)
                {
                    parameters.Insert(index >= 0 ? index : parameters.Count, new KeyValuePair<string, string>(parameterName, parameterValue));
                }
            }
            // Every parameter is written again, quoted and with non-ASCII values as encoded words,
            // so unchanged parameters may differ textually from the input, and RFC 2231 sections
            // come back as one joined parameter.
            _header.Set(fieldName, MimeUtils.FormatParameters(value, parameters));
        }

        #endregion

        #region Данные

        /// <summary>
        /// Данные сущности потоком; при записи письма поток читается с начала.
        /// </summary>
        public Stream DataStream
        {
            get { return _body.Stream; }
            set
            {
                // The stream is stored first; then a non-base64 transfer encoding is dropped so
                // that ToStream decides the encoding for the new data.
                _body.Stream = value;
                DropNonBase64Encoding();
            }
        }

        /// <summary>
        /// Данные сущности текстом в кодировке <see cref="ContentType_CharSet"/> (без нее -
        /// в кодировке системы); у составной сущности - текст первой текстовой части.
        /// </summary>
        public string DataText
        {
            get
            {
                // A leaf decodes its body bytes with the charset. A multipart entity defers to its
                // first text part and reads as empty when it has none.
                if (!IsMultipart) return TextEncoding.GetString(_body.GetData());
                var text = FirstTextPart();
                return text == null ? string.Empty : text.DataText;
            }
            set
            {
                // The bytes use the charset current at this moment, so ContentType_CharSet must be
                // set before DataText; otherwise the fallback encoding is used. Null is stored as
                // empty data.
                _body.SetData(TextEncoding.GetBytes(value ?? string.Empty));
                DropNonBase64Encoding();
            }
        }

        /// <summary>
        /// Пишет раскодированные данные сущности в поток.
        /// </summary>
        public void DataToStream(Stream stream)
        {
            _body.CopyDataTo(stream);
        }

        private Encoding TextEncoding
        {
            // An absent or unknown charset falls back to Encoding.Default.
            get { return MimeUtils.GetEncoding(ContentType_CharSet, Encoding.Default); }
        }

        /// <summary>
        /// Новые данные кодируются при записи: base64 по заданному полю, иначе по их виду, поэтому
        /// прежняя кодировка передачи, отличная от base64, снимается.
        /// </summary>
        private void DropNonBase64Encoding()
        {
            // A base64 field is kept because ToStream passes it to the body as the encoding to
            // write; any other value would describe the replaced data.
            if (ContentTransferEncoding != ContentTransferEncoding_enum.Base64) _header.Remove(ContentTransferEncodingField);
        }

        #endregion

        #region Части и вложения

        private bool IsMultipart
        {
            // A missing Content-Type counts as not multipart; "Multipart/Mixed" counts, because
            // the prefix comparison ignores case.
            get { return (GetStructuredValue(ContentTypeField) ?? string.Empty).StartsWith("multipart/", StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>
        /// Вложение: Content-Disposition attachment или имя файла в filename либо name.
        /// </summary>
        private bool IsAttachment
        {
            get
            {
                // A named inline part also counts as an attachment.
                return ContentDisposition == ContentDisposition_enum.Attachment
                       || !string.IsNullOrEmpty(ContentDisposition_FileName)
                       || !string.IsNullOrEmpty(ContentType_Name);
            }
        }

        /// <summary>
        /// Первая текстовая часть, не являющаяся вложением, в глубину по частям.
        /// </summary>
        private MimeEntity FirstTextPart()
        {
            foreach (var child in _childEntities)
            {
                // The search is depth-first in part order, so a nested multipart is searched fully
                // before its later siblings. A leaf qualifies only with a text type and no
                // attachment mark; a child without Content-Type reads as text/plain and therefore
                // qualifies.
                var text = child.IsMultipart ? child.FirstTextPart() : (child.ContentType.Contains(MediaType_enum.Text) && !child.IsAttachment ? child : null);
                if (text != null) return text;
            }
            return null;
        }

        internal void CollectAttachments(MimeEntityCollection attachments)
        {
            // A multipart entity is only searched and never added itself; a leaf is added whenever
            // it has an attachment mark, even if it is text.
            if (IsMultipart)
            {
                foreach (var child in _childEntities) child.CollectAttachments(attachments);
            }
            else if (IsAttachment)
            {
                attachments.Add(this);
            }
        }

        #endregion

        #region Запись и разбор

        internal void ToStream(Stream stream)
        {
            string transferEncoding = this[ContentTransferEncodingField];
            // With no explicit field, a non-multipart body for which NeedsEncoding holds is
            // written as base64. The stored header is not changed, so this choice is made again on
            // every write.
            bool implicitBase64 = transferEncoding == null && !IsMultipart && _body.NeedsEncoding();
            if (implicitBase64) transferEncoding = "base64";

            var header = new StringBuilder();
            foreach (var field in _header)
            {
                AddressList list;
                // A cached address list replaces the stored text, including the empty value left
                // by SetAddressList.
                string value = _addressLists.TryGetValue(field.Name, out list) ? list.ToHeaderString() : field.Value;
                // Each field is written as "Name: value" plus CRLF; a value holding several
                // encoded words already carries the CRLF-space folds that EncodeWords put between
                // them.
                header.Append(field.Name).Append(": ").Append(value).Append(MimeUtils.CrLf);
            }
            // The implicit encoding field goes after all stored fields, so the header states how
            // the body below is encoded.
            if (implicitBase64) header.Append(ContentTransferEncodingField).Append(": base64").Append(MimeUtils.CrLf);
            // The empty line ends the header; it is the line that Parse looks for.
            header.Append(MimeUtils.CrLf);

            // The whole header is written as UTF-8 before the body.
            var headerBytes = Encoding.UTF8.GetBytes(header.ToString());
            stream.Write(headerBytes, 0, headerBytes.Length);
            _body.WriteEncoded(stream, transferEncoding);
        }

        /// <summary>
        /// Разбирает сущность из <paramref name="buffer"/>[<paramref name="start"/>,
        /// <paramref name="end"/>): заголовок до первой пустой строки, затем тело; части
        /// составного тела разбираются рекурсивно, а само тело хранится как пришло.
        /// </summary>
        internal static MimeEntity Parse(byte[] buffer, int start, int end)
        {
            var entity = new MimeEntity();

            // Both default to end, so input with no empty line is treated as all header with an
            // empty body.
            int bodyStart = end;
            int headerEnd = end;
            int lineStart = start;
            while (lineStart < end)
            {
                int lineEnd = IndexOfLineEnd(buffer, lineStart, end);
                int next = lineEnd < end ? lineEnd + 1 : end;
                // A trailing '\r' is excluded, so both CRLF and bare LF line ends work. For
                // example, in "A: b\r\n\r\nX" the second line starts at 6 and ends at 7,
                // contentEnd equals 6, and this gives headerEnd 6 and bodyStart 8.
                int contentEnd = lineEnd > lineStart && buffer[lineEnd - 1] == '\r' ? lineEnd - 1 : lineEnd;
                if (contentEnd == lineStart)
                {
                    headerEnd = lineStart;
                    bodyStart = next;
                    break;
                }
                lineStart = next;
            }

            // The header text excludes the blank line. It is decoded as strict UTF-8, with
            // Windows-1251 as the fallback.
            entity.ParseHeader(MimeUtils.DecodeHeaderBytes(buffer, start, headerEnd - start));

            // The body is copied out of the caller's buffer. A multipart body is kept whole,
            // delimiters included, besides being split into parts.
            var raw = new byte[end - bodyStart];
            Buffer.BlockCopy(buffer, bodyStart, raw, 0, raw.Length);
            // FromRaw receives the trimmed and decoded text of the transfer-encoding field, or
            // null when the field is absent.
            entity._body = EntityBody.FromRaw(raw, entity[ContentTransferEncodingField]);

            // A multipart type without a boundary parameter keeps only its raw body and gets no
            // children.
            string boundary = entity.IsMultipart ? entity.GetParameter(ContentTypeField, "boundary") : null;
            // Parts are parsed from the same buffer by offset, and each part goes back through
            // Parse, so nesting to any depth is handled.
            if (!string.IsNullOrEmpty(boundary)) entity.ParseParts(buffer, bodyStart, end, boundary);
            return entity;
        }

        private void ParseHeader(string text)
        {
            string name = null;
            var value = new StringBuilder();
            // Line ends are unified first, so CRLF and LF headers split the same way.
            foreach (var line in text.Replace("\r\n", "\n").Split('\n'))
            {
                // A line starting with a space or tab continues the previous field; the line break
                // is dropped and the leading whitespace kept, so "Subject: a" followed by "\tb"
                // gives "a\tb". A continuation with no field before it is ignored.
                if (line.Length > 0 && (line[0] == ' ' || line[0] == '\t'))
                {
                    if (name != null) value.Append(line);
                    continue;
                }

                // Each field is added only when the next field line starts, so its continuation
                // lines are already collected.
                if (name != null) _header.Add(name, value.ToString().Trim());
                name = null;
                int colon = line.IndexOf(':');
                // A line with no ':' or starting with ':' is skipped; with name now null, its
                // continuation lines are dropped too.
                if (colon <= 0) continue;
                name = line.Substring(0, colon).Trim();
                value.Clear().Append(line.Substring(colon + 1));
            }
            // The last field has no following line, so it is added after the loop.
            if (name != null) _header.Add(name, value.ToString().Trim());
        }

        /// <summary>
        /// Части разделены строками "--граница"; перевод строки перед разделителем относится к
        /// разделителю, "--граница--" закрывает тело.
        /// </summary>
        private void ParseParts(byte[] buffer, int start, int end, string boundary)
        {
            var delimiter = Encoding.ASCII.GetBytes("--" + boundary);
            int partStart = -1;
            int lineStart = start;
            while (lineStart < end)
            {
                int lineEnd = IndexOfLineEnd(buffer, lineStart, end);
                // Any line that merely starts with "--boundary" counts as a delimiter, so trailing
                // whitespace or text after it is tolerated.
                if (StartsWith(buffer, lineStart, lineEnd, delimiter))
                {
                    // Until the first delimiter partStart is -1, so preamble text before it is
                    // never parsed as a part.
                    if (partStart >= 0)
                    {
                        int partEnd = lineStart;
                        // The CR and LF before the delimiter are removed one at a time, so both
                        // CRLF and bare LF endings are excluded from the part.
                        if (partEnd > partStart && buffer[partEnd - 1] == '\n') partEnd--;
                        if (partEnd > partStart && buffer[partEnd - 1] == '\r') partEnd--;
                        _childEntities.Add(Parse(buffer, partStart, partEnd));
                    }

                    int after = lineStart + delimiter.Length;
                    // "--" right after the delimiter marks the closing delimiter; the epilogue
                    // after it is ignored, and no trailing part is added.
                    if (after + 1 < end && buffer[after] == '-' && buffer[after + 1] == '-') return;
                    partStart = lineEnd < end ? lineEnd + 1 : end;
                }
                lineStart = lineEnd < end ? lineEnd + 1 : end;
            }

            // With no closing delimiter, the last part runs to the end of the range; an opening
            // delimiter at the very end adds nothing.
            if (partStart >= 0 && partStart < end) _childEntities.Add(Parse(buffer, partStart, end));
        }

        private static int IndexOfLineEnd(byte[] buffer, int start, int end)
        {
            int index = Array.IndexOf(buffer, (byte)'\n', start, end - start);
            // With no '\n' in range the line ends at end, so a last line without a terminator is
            // still processed.
            return index < 0 ? end : index;
        }

        private static bool StartsWith(byte[] buffer, int start, int end, byte[] prefix)
        {
            // The length check uses the line's end, so the comparison never reads past the current
            // line.
            if (end - start < prefix.Length) return false;
            for (int i = 0; i < prefix.Length; i++)
            {
                if (buffer[start + i] != prefix[i]) return false;
            }
            return true;
        }

        #endregion
    }
}
