/*
 * Fallback builder that BuilderFabric returns for element names it does not recognise. It builds
 * one tree tag through BuilderHelper and carries no value, so GetValue returns null and every
 * AddValue overload ignores its input.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.Fabrics.Utils;

namespace LANBEREL.WpfFormEngine.Fabrics
{
    public class BaseBuilder : IBuilder
    {
        private XElement _xaml;

        public BaseBuilder(XElement xaml)
        {
            _xaml = xaml;
        }

        public IEnumerable<XElement> CreateTreeTags()
        {
            var tag = BuilderHelper.CreateTreeTags(_xaml);
            return new List<XElement> { tag };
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
