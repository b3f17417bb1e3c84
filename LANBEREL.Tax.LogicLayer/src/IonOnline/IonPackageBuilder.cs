/*
 * Accumulates headers and content parts across calls and serializes them in GetPackage. The state
 * persists until Clear, so an instance builds one package at a time and must be cleared before
 * reuse. The encoding defaults to code page 1251 and is also used for the data being signed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using TORDALOR.Crypto;

namespace LANBEREL.Tax.LogicLayer.IonOnline
{
    /// <summary>
    /// Пакет ИОН ОН: строки заголовка "Имя: значение", пустая строка, затем части содержимого.
    /// Подписанная часть - присоединенная подпись CMS с содержимым, в Base64.
    /// </summary>
    public class IonPackageBuilder : IIonPackageBuilder
    {
        private readonly List<KeyValuePair<string, string>> _headers = new List<KeyValuePair<string, string>>();
        private readonly List<string> _contents = new List<string>();
        private Encoding _encoding = Encoding.GetEncoding(1251);

        public byte[] GetPackage()
        {
            var text = new StringBuilder();
            foreach (var header in _headers)
            {
                // Each header ends with CRLF, and the extra CRLF after the loop makes the blank
                // line on which the reader splits header from body.
                text.Append(header.Key).Append(": ").Append(header.Value).Append("\r\n");
            }
            text.Append("\r\n");
            foreach (var content in _contents)
            {
                // Parts are concatenated in the order added, with no separator.
                text.Append(content);
            }
            return _encoding.GetBytes(text.ToString());
        }

        public IIonPackageBuilder Clear()
        {
            _headers.Clear();
            _contents.Clear();
            return this;
        }

        public IIonPackageBuilder SetEncoding(Encoding encoding)
        {
            _encoding = encoding;
            return this;
        }

        public IIonPackageBuilder AddHeader(string headerKey, string headerValue)
        {
            _headers.Add(new KeyValuePair<string, string>(headerKey, headerValue));
            return this;
        }

        public IIonPackageBuilder AddContent(string content)
        {
            _contents.Add(content);
            return this;
        }

        public IIonPackageBuilder AddSignedContent(string content, X509Certificate2 signCert)
        {
            // The content is encoded with the encoding current at this call, so SetEncoding must
            // come first to affect what is signed.
            using (var data = new MemoryStream(_encoding.GetBytes(content)))
            using (var signature = new MemoryStream())
            {
                CMS.Sign(signCert, data, signature);
                _contents.Add(Convert.ToBase64String(signature.ToArray()));
            }
            return this;
        }
    }
}
