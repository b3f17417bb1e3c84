/*
 * Base for builders bound to one XAML element, which is held in _xaml. Subclasses supply tree-tag
 * creation, value reading and string value writing. The element and attribute overloads take the
 * text of their input and pass it to the string overload.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.Fabrics
{
    public abstract class AbstractBuilder : IBuilder
    {
        protected XElement _xaml;

        public abstract IEnumerable<XElement> CreateTreeTags();
        public abstract object GetValue();
        public abstract void AddValue(string value);
        public AbstractBuilder(XElement xaml)
        {
            _xaml = xaml;
        }

        public virtual void AddValue(XElement xml)
        {
            string val = xml.Value;
            AddValue(val);
        }

        public virtual void AddValue(XAttribute atr)
        {
            string val = atr.Value;
            AddValue(val);
        }
    }
}
