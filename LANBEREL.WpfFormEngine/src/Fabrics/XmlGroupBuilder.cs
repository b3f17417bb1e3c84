/*
 * Builder for an XML group with no value of its own. It builds the group's tree through
 * BuilderHelper and returns the direct children whose Tag has an axe in its own AxeFactory,
 * retagged with the group's Tag.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.Axe;
using LANBEREL.WpfFormEngine.Fabrics.Utils;
using LANBEREL.WpfFormEngine.XAML;

namespace LANBEREL.WpfFormEngine.Fabrics
{
    class XmlGroupBuilder : IBuilder
    {

        private XElement _xaml;
        XAttribute _xamlTag;
        protected IAxeFactory _axeFactory;
        public XmlGroupBuilder(XElement xaml)
        {
            _xaml = xaml;
            _xamlTag = xaml.Attribute(XamlNamespace.XAML_ATR_TAG);
            _axeFactory = new AxeFactory();
        }

        public IEnumerable<XElement> CreateTreeTags()
        {
            var result = new List<XElement>();
            // Every direct child must have a Tag attribute; children whose tag has no axe are
            // dropped.
            foreach (var item in BuilderHelper.CreateTreeTags(_xaml).Elements())
            {
                var tag = item.Attribute(XamlNamespace.XAML_ATR_TAG);
                if (_axeFactory.GetAxe(tag.Value) != null)
                {
                    // The group element must have a Tag; its value overwrites the Tag of each
                    // child that is kept.
                    tag.Value = _xamlTag.Value;
                    result.Add(item);
                }
            }
            return result;
        }

        public object GetValue()
        {
            return null;
        }

        public void AddValue(string value)
        {
            
        }

        public void AddValue(XElement xml)
        {
        }

        public void AddValue(XAttribute atr)
        {
        }
    }
}
