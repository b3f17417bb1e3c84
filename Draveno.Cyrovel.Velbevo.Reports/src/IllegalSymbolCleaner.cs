using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace Draveno.Cyrovel.Velbevo.Reports
{
    /// <summary>
    /// Removes characters not allowed in XML from report text; used both on raw XML bytes and on
    /// plain strings.
    /// </summary>
    public static class IllegalSymbolCleaner
    {
        /// <summary>
        /// Удаляет запрещенные для Xml символы из байтового представления Xml
        /// </summary>
        /// <param name="bytes">Байты Xml (windows-1251 или UTF-8)</param>
        /// <returns>
        /// Xml без запрещенных символов в кодировке UTF-8
        /// </returns>
        public static byte[] ClearIllegalSymbolFromBytes(byte[] bytes)
        {
            string inputString = null;
            using (var ms = new MemoryStream(bytes))
            {
                var reader = new XmlTextReader(ms);
                reader.XmlResolver = null;
                
                // Reads up to the first content node so the reader has taken the encoding from the
                // XML declaration; without a declaration the reader's encoding is taken as UTF-8.
                reader.MoveToContent();
                if (reader.Encoding.Equals(Encoding.GetEncoding("windows-1251")))
                {
                    // The whole byte array is decoded again with the declared encoding, and the
                    // declaration is changed to utf-8 because the output is UTF-8.
                    inputString = Encoding.GetEncoding("windows-1251").GetString(bytes);
                    inputString = Regex.Replace(inputString, @"^(\s*<\?xml[^>]*?\bencoding\s*=\s*[""'])[^""']*([""'])", "${1}utf-8${2}");
                }
                else
                {
                    inputString = System.Text.Encoding.UTF8.GetString(bytes);
                }
            }
            
            // Output is always UTF-8 bytes, whatever the input encoding was.
            var result = ClearIllegalSymbolFromXml(inputString);
            return System.Text.Encoding.UTF8.GetBytes(result);
        }


        /// <summary>
        /// Находим запрещенные символы в строковом представлении Xml
        /// </summary>
        /// <param name="in_string">Строка Xml</param>
        /// <returns>
        /// Если входящая строка содержит запрещенные символы, то возвращаем новую строку без запрещенных символов
        /// Если запрещенных символов нет, то возвращаем исходную строку
        /// </returns>
        public static string ClearIllegalSymbolFromXml(string in_string)
        {
            // Null passes through as null rather than failing in the character scan.
            if (in_string == null)
            {
                return null;
            }

            string correctResult;

            if (CheckIllegalSymbolInString(in_string, out correctResult))
            {
                return correctResult;
            }
            else
            {
                return in_string;
            }
        }

        /// <summary>
        /// Проверяет, содержит ли строка символы, не допустимые для валидного Xml
        /// </summary>
        /// <param name="value">Проверяемая строка</param>
        /// <param name="correctResult">Строка без не допустимых для Xml знаков</param>
        /// <returns>true, если найдены недопустимые символы</returns>
        public static bool CheckIllegalSymbolInString(string value, out string correctResult)
        {
            var result = false;
            var sb = new System.Text.StringBuilder();

            // Works on UTF-16 code units, so a surrogate pair (0xD800–0xDFFF) is dropped even when
            // it forms a valid character above the BMP.
            for (int i = 0; i < value.Length; ++i)
            {
                char ch = value[i];

                // Допустимый реанж символов Юникод для Xml
                if ((ch >= 0x0020 && ch <= 0xD7FF)
                    || (ch >= 0xE000 && ch <= 0xFFFD)
                    || ch == 0x0009 || ch == 0x000a || ch == 0x000d)
                {
                    sb.Append(ch);
                }
                else
                {
                    result = true;
                }
            }

            // Built on every call, even when nothing was removed; the caller returns the original
            // string in that case.
            correctResult = sb.ToString();

            return result;
        }
    }
}
