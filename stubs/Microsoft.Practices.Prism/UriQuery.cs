// Replacement for Prism 4 (Microsoft.Practices.Prism), which no registry here serves: the query
// part of a navigation target, as name/value pairs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Practices.Prism
{
    public class UriQuery : IEnumerable<KeyValuePair<string, string>>
    {
        private readonly List<KeyValuePair<string, string>> _entries = new List<KeyValuePair<string, string>>();

        public UriQuery()
        {
        }

        /// <summary>
        /// Reads "?a=1&amp;b=2" (the leading '?' may be left out).
        /// </summary>
        public UriQuery(string query)
        {
            foreach (var pair in (query ?? string.Empty).TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var equals = pair.IndexOf('=');
                var name = equals < 0 ? pair : pair.Substring(0, equals);
                var value = equals < 0 ? string.Empty : pair.Substring(equals + 1);
                Add(Uri.UnescapeDataString(name), Uri.UnescapeDataString(value));
            }
        }

        /// <summary>
        /// The value of the first pair named <paramref name="key"/>, or null.
        /// </summary>
        public string this[string key]
        {
            get { return _entries.Where(e => e.Key == key).Select(e => e.Value).FirstOrDefault(); }
        }

        public void Add(string name, string value)
        {
            _entries.Add(new KeyValuePair<string, string>(name, value));
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return _entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// "?a=1&amp;b=2" with the names and values escaped, or "" when there are no pairs.
        /// </summary>
        public override string ToString()
        {
            if (_entries.Count == 0)
            {
                return string.Empty;
            }

            return "?" + string.Join("&", _entries.Select(e => Uri.EscapeDataString(e.Key) + "=" + Uri.EscapeDataString(e.Value ?? string.Empty)));
        }
    }
}
