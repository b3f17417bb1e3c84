using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANBEREL.Utility.Common;

namespace LANBEREL.Utility.Xml
{
    /// <summary>
    /// Searches a text (TXT) report: lines "Name:Value", grouped into sections opened by lines
    /// "@@@Section". A path "Name" matches a field in any section, "Section/Name" a field in that
    /// section. The text is read as Windows-1251 unless another encoding is known.
    /// </summary>
    public class TXTSearcher : SearcherBase
    {
        private const string SectionMark = "@@@";

        protected override void Search(Stream stream, Dictionary<string, string> found)
        {
            var wanted = Pathes.ToDictionary(p => p, Split);
            var section = string.Empty;
            using (var reader = new StreamReader(stream, KnownEncoding ?? Encodings.Windows1251, false, 4096, true))
            {
                string line;
                while ((line = reader.ReadLine()) != null && found.Count < wanted.Count)
                {
                    if (line.StartsWith(SectionMark))
                    {
                        section = line.Substring(SectionMark.Length).Trim();
                        continue;
                    }
                    var colon = line.IndexOf(':');
                    if (colon <= 0)
                        continue;
                    var name = line.Substring(0, colon).Trim();
                    var value = line.Substring(colon + 1).Trim();
                    foreach (var pair in wanted)
                    {
                        if (found.ContainsKey(pair.Key) || pair.Value.Length == 0)
                            continue;
                        var segments = pair.Value;
                        var matches = segments[segments.Length - 1] == name
                                      && (segments.Length == 1 || segments[segments.Length - 2] == section);
                        if (matches)
                            found.Add(pair.Key, value);
                    }
                }
            }
        }
    }
}
