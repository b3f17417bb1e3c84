/*
 * Evaluates a count(path) tag against an XML element and returns, as text, how many children match
 * the path's last step.
 */
using System.Linq;
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.XAML;

namespace LANBEREL.WpfFormEngine.TagFunction
{
    internal class CountTagFunction : ITagFunction
    {
        protected string _path;

        public CountTagFunction(string path)
        {
            _path = path;
        }

        public string GetResult(XElement xml)
        {
            var path = XamlParsing.ParseStringTag(_path, false);
            var curelement = xml;
            // All steps but the last are walked as direct child elements, taking the first match
            // each time. For steps a, b, c it goes to a, then b, and counts the c children. A
            // missing step gives an empty string, not "0".
            for (int i = 0; i < path.Length - 1; i++)
            {
                curelement = curelement.Element(path[i]);
                if (curelement == null)
                {
                    return string.Empty;
                }
            }
            // The last step compares LocalName only, so namespaces do not matter there.
            return curelement.Elements().Count(e => e.Name.LocalName == path.Last()).ToString();
        }
    }
}
