/*
 * Holds one MIME entity body as received bytes with their transfer encoding, a byte array, or a
 * stream. SetData and the Stream setter clear the other forms, so the latest one wins and IsRaw
 * turns false. GetData and CopyDataTo yield the decoded content, NeedsEncoding tells whether 7bit
 * is enough, and WriteEncoded emits the body for a chosen transfer encoding, reusing the received
 * bytes when the encoding is unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using TORDALOR.Net.Util;

namespace TORDALOR.Net.MIME.Contents
{
    /// <summary>
    /// Тело сущности. Принятое тело хранится в том виде, в каком пришло, и раскодируется по
    /// требованию; заданное тело хранится данными или потоком и кодируется при записи.
    /// </summary>
    internal sealed class EntityBody
    {
        /// <summary>
        /// 57 bytes give exactly 76 base64 characters, the MIME line length limit, before the CRLF.
        /// </summary>
        private const int Base64LineBytes = 57;

        private byte[] _raw;
        private string _rawEncoding;
        private byte[] _data;
        private Stream _stream;

        public static EntityBody FromRaw(byte[] raw, string transferEncoding)
        {
            return new EntityBody { _raw = raw, _rawEncoding = transferEncoding };
        }

        /// <summary>
        /// Поток данных; читается с начала при каждой записи.
        /// </summary>
        public Stream Stream
        {
            get { return _stream; }
            set
            {
                _stream = value;
                _data = null;
                _raw = null;
            }
        }

        public void SetData(byte[] data)
        {
            _data = data;
            _stream = null;
            _raw = null;
        }

        /// <summary>
        /// Тело принято и с тех пор не менялось.
        /// </summary>
        public bool IsRaw
        {
            get { return _raw != null; }
        }

        /// <summary>
        /// Priority is array, then stream, then decoded raw bytes, then an empty array; nothing is
        /// cached, so every call copies the stream or decodes the raw bytes again.
        /// </summary>
        public byte[] GetData()
        {
            if (_data != null) return _data;
            if (_stream != null)
            {
                using (var copy = new MemoryStream())
                {
                    CopyDataTo(copy);
                    return copy.ToArray();
                }
            }
            if (_raw != null) return Decode(_raw, _rawEncoding);
            return new byte[0];
        }

        public void CopyDataTo(Stream output)
        {
            if (_stream != null)
            {
                // Rewinding lets the body be copied more than once; a stream that cannot seek is
                // copied from its current position.
                if (_stream.CanSeek) _stream.Position = 0;
                _stream.CopyTo(output);
                return;
            }
            var data = GetData();
            output.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Данные нельзя передать как 7bit: поток (двоичные данные), байты вне ASCII, NUL или
        /// строки длиннее 998 байт.
        /// </summary>
        public bool NeedsEncoding()
        {
            if (_raw != null) return false;
            if (_stream != null) return true;
            if (_data == null) return false;

            // The count restarts only after LF, so a CR counts toward the line; for example 999
            // bytes with no LF return true, while 998 do not.
            int lineLength = 0;
            foreach (var b in _data)
            {
                if (b >= 0x80 || b == 0) return true;
                lineLength = b == '\n' ? 0 : lineLength + 1;
                if (lineLength > 998) return true;
            }
            return false;
        }

        /// <summary>
        /// Пишет тело в заданной кодировке передачи; неизмененное принятое тело в той же
        /// кодировке пишется как пришло.
        /// </summary>
        public void WriteEncoded(Stream output, string transferEncoding)
        {
            // A null encoding equals an empty one, and case is ignored, so raw bytes received as
            // "Base64" are reused for "base64".
            if (_raw != null && string.Equals(_rawEncoding ?? string.Empty, transferEncoding ?? string.Empty, StringComparison.OrdinalIgnoreCase))
            {
                output.Write(_raw, 0, _raw.Length);
                return;
            }

            if (string.Equals(transferEncoding, "base64", StringComparison.OrdinalIgnoreCase))
            {
                WriteBase64(output);
                return;
            }

            var data = GetData();
            output.Write(data, 0, data.Length);
            // Other encodings get the decoded bytes unchanged plus CRLF unless the last byte is
            // LF, so what follows starts on a new line.
            if (data.Length > 0 && data[data.Length - 1] != '\n') output.Write(new[] { (byte)'\r', (byte)'\n' }, 0, 2);
        }

        private void WriteBase64(Stream output)
        {
            Stream source = _stream ?? new MemoryStream(GetData(), false);
            if (source.CanSeek) source.Position = 0;

            // The buffer holds 64 whole lines, and ReadFull fills it except at the end, so only
            // the final line can be short and carry '=' padding.
            var buffer = new byte[Base64LineBytes * 64];
            int filled;
            while ((filled = ReadFull(source, buffer)) > 0)
            {
                for (int offset = 0; offset < filled; offset += Base64LineBytes)
                {
                    // Each line encodes up to 57 bytes on its own; for 100 bytes that means 57
                    // bytes as 76 characters, then 43 bytes as 60 characters ending in "==".
                    var line = Encoding.ASCII.GetBytes(Convert.ToBase64String(buffer, offset, Math.Min(Base64LineBytes, filled - offset)) + "\r\n");
                    output.Write(line, 0, line.Length);
                }
            }
        }

        private static int ReadFull(Stream source, byte[] buffer)
        {
            // Returns less than a full buffer only at end of stream, and 0 once nothing is left,
            // which ends WriteBase64's loop.
            int total = 0, read;
            while (total < buffer.Length && (read = source.Read(buffer, total, buffer.Length - total)) > 0) total += read;
            return total;
        }

        private static byte[] Decode(byte[] raw, string transferEncoding)
        {
            switch ((transferEncoding ?? string.Empty).ToLowerInvariant())
            {
                case "base64":
                    return DecodeBase64(raw);
                case "quoted-printable":
                    return DecodeQuotedPrintable(raw);
                default:
                    return raw;
            }
        }

        /// <summary>
        /// Символы вне алфавита base64 (переводы строк, пробелы) пропускаются, недостающее
        /// выравнивание дописывается.
        /// </summary>
        private static byte[] DecodeBase64(byte[] raw)
        {
            var text = new StringBuilder(raw.Length);
            foreach (var b in raw)
            {
                char c = (char)b;
                if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '+' || c == '/') text.Append(c);
                else if (c == '=') break;
            }
            // Data stops at the first '=', and padding is rebuilt from the count: remainder 2 adds
            // "==", remainder 3 adds "=", and a remainder of 1 cannot form a byte and is dropped.
            // For example "QUI" becomes "QUI=" and decodes to "AB".
            int remainder = text.Length % 4;
            if (remainder == 1) text.Length--;
            else if (remainder > 1) text.Append('=', 4 - remainder);
            return Convert.FromBase64String(text.ToString());
        }

        private static byte[] DecodeQuotedPrintable(byte[] raw)
        {
            var result = new List<byte>(raw.Length);
            for (int i = 0; i < raw.Length; i++)
            {
                byte b = raw[i];
                if (b != '=')
                {
                    result.Add(b);
                    continue;
                }

                // Index i + 2 must exist; "=41" then becomes byte 0x41, and the two hex digits are
                // skipped.
                if (i + 2 < raw.Length && MimeUtils.IsHex((char)raw[i + 1]) && MimeUtils.IsHex((char)raw[i + 2]))
                {
                    result.Add(Convert.ToByte(Encoding.ASCII.GetString(raw, i + 1, 2), 16));
                    i += 2;
                    continue;
                }

                // Мягкий перенос: "=" в конце строки вместе с пробелами после него и переводом строки.
                int j = i + 1;
                while (j < raw.Length && (raw[j] == ' ' || raw[j] == '\t')) j++;
                if (j < raw.Length && raw[j] == '\r') j++;
                if (j < raw.Length && raw[j] == '\n')
                {
                    // With i on the LF, the loop's i++ resumes after the break, so "=" plus
                    // trailing spaces and CRLF or a bare LF produces no bytes.
                    i = j;
                    continue;
                }
                // An '=' followed by neither two hex digits nor a line break is kept as a literal
                // byte.
                result.Add(b);
            }
            return result.ToArray();
        }
    }
}
