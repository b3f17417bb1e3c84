/*
 * Wraps request text into a signed outgoing package through the injected builder. Incoming
 * packages are split at the first blank line: the header is scanned for the Name value, and the
 * Base64 CMS body is verified and its content extracted. Text in both directions uses code page
 * 1251.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using TORDALOR.Crypto;

namespace LANBEREL.Tax.LogicLayer.IonOnline
{
    /// <summary>
    /// Формирует исходящие пакеты ИОН ОН построителем пакетов и разбирает входящие: заголовок,
    /// пустая строка, подписанное содержимое (CMS в Base64).
    /// </summary>
    public class IonOnlinePackageService : IIonOnlinePackageService
    {
        private const string NameHeader = "Name";
        private static readonly Encoding PackageEncoding = Encoding.GetEncoding(1251);
        private readonly IIonPackageBuilder _builder;

        public IonOnlinePackageService(IIonPackageBuilder builder)
        {
            _builder = builder;
        }

        public byte[] BuildOutPackage(string requestContent, X509Certificate2 signCertificate)
        {
            // Clear comes first because the builder keeps its headers and parts between calls. A
            // fresh GUID becomes the package name.
            return _builder.Clear()
                .SetEncoding(PackageEncoding)
                .AddHeader(NameHeader, Guid.NewGuid().ToString())
                .AddSignedContent(requestContent, signCertificate)
                .GetPackage();
        }

        public byte[] GetResponceFromInPackage(byte[] package, X509Certificate2 signCertificate)
        {
            string responceName;
            return GetResponceFromInPackage(package, signCertificate, out responceName);
        }

        public byte[] GetResponceFromInPackage(byte[] package, X509Certificate2 signCertificate, out string responceName)
        {
            responceName = null;
            var text = PackageEncoding.GetString(package);
            // With no blank line, the whole text is taken as the body and no name is found.
            var bodyStart = text.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            var header = bodyStart < 0 ? string.Empty : text.Substring(0, bodyStart);
            var body = bodyStart < 0 ? text : text.Substring(bodyStart + 4);

            foreach (var line in header.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                var separator = line.IndexOf(':');
                // Header names are matched case-sensitively. If Name occurs more than once, the
                // last value wins.
                if (separator > 0 && line.Substring(0, separator).Trim() == NameHeader)
                    responceName = line.Substring(separator + 1).Trim();
            }

            // Подпись проверяется, содержимое извлекается из присоединенной подписи.
            using (var signature = new MemoryStream(Convert.FromBase64String(body.Trim())))
            using (var content = new MemoryStream())
            {
                var certificate = signCertificate;
                // A body that is not valid Base64 throws FormatException before verification. The
                // certificate goes by ref through a local, so anything Verify writes back stays
                // inside this method.
                CMS.Verify(ref certificate, signature, content, false);
                return content.ToArray();
            }
        }
    }
}
