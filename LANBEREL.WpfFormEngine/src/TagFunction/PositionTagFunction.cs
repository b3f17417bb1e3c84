/*
 * Returns the element's 1-based position among earlier siblings with the same name, so the third
 * row element gives "3".
 */
using System.Linq;
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.TagFunction
{
    internal class PositionTagFunction : ITagFunction
    {
        public string GetResult(XElement xml)
        {
            return (xml.ElementsBeforeSelf().Count(e => e.Name == xml.Name) + 1).ToString();
        }
    }
}
