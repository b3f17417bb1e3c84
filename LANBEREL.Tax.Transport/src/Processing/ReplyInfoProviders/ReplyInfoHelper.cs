/*
 * Chooses a reply provider for raw XML bytes: the byte overload reads the КНД attribute of the
 * Документ element and hands it, with the same bytes, to the string overload, which maps known
 * codes to a provider class. On success the bytes are parsed twice, once here to find the code and
 * once in the chosen provider's constructor.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;

using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.Transport.Processing.ReplyInfoProviders
{
    public static class ReplyInfoHelper
    {
        public static TaxFormReplyInfoProviderBase GetProvider(byte[] data)
        {
            string knd = null;

            // Read form KND
            try
            {
                using (var ms = new MemoryStream(data))
                {
                    using (var reader = XmlReader.Create(ms))
                    {
                        // Any failure while loading or navigating, including malformed XML or null
                        // data, is swallowed and leaves knd null.
                        knd = XElement.Load(reader)
                            .With(a => a.Element("Документ"))
                            .With(b => b.Attribute("КНД"))
                            .With(c => c.Value);
                    }
                }
            }
            catch
            {
                // ignored
            }

            // A null or empty code skips the lookup and the method returns null.
            if (!string.IsNullOrEmpty(knd))
            {
                var provider = GetProvider(knd, data);
                if (provider != null)
                {
                    return provider;
                }
            }

            return null;
        }

        public static TaxFormReplyInfoProviderBase GetProvider(string knd, byte[] data)
        {
            // Codes are compared as exact, case-sensitive strings; anything unlisted, including a
            // code with surrounding whitespace, gives null. The XML-based providers reparse data
            // in their constructors, so malformed bytes passed straight to this overload surface
            // as an exception rather than null.
            if (knd == "1166002") return new Knd1166002Provider(data);
            if (knd == "1166004") return new Knd1166004Provider(data);
            if (knd == "1166006") return new Knd1166006Provider(data);
            if (knd == "1166007") return new Knd1166007Provider(data);
            if (knd == "1166009") return new Knd1166009Provider(data);
            if (knd == "1166103") return new Knd1166103Provider(data);
            if (knd == "1166104") return new Knd1166104Provider(data);
            if (knd == "1166105") return new Knd1166105Provider(data);
            if (knd == "1166106") return new Knd1166106Provider(data);
            if (knd == "1167001") return new Knd1167001Provider(data);
            if (knd == "1167002") return new Knd1167002Provider(data);
            if (knd == "1167003") return new Knd1167003Provider(data);
            if (knd == "1167004") return new Knd1167004Provider(data);
            if (knd == "1169001") return new Knd1169001Provider(data);
            if (knd == "1169002") return new Knd1169002Provider(data);
            if (knd == "1184002") return new Knd1184002Provider(data);
            return null;
        }
    }
}
