/*
 * Picks the loader for a form. XmlLoaderWithXsd is used when at least one XSD schema is supplied,
 * and SimpleXmlLoader when the sequence is null or empty. Both receive the view mode and the same
 * axe and tag function factories held here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.FormInfrastructure;
using LANBEREL.WpfFormEngine.Axe;
using LANBEREL.WpfFormEngine.TagFunction;

namespace LANBEREL.WpfFormEngine.XML
{
    internal class XmlLoaderFactory : IXmlLoaderFactory
    {
        protected IAxeFactory _axeFactory;
        protected ITagFunctionFactory _tagFunctionFactory;
        public XmlLoaderFactory(IAxeFactory axeFactory, ITagFunctionFactory tagFunctionFactory)
        {
            _axeFactory = axeFactory;
            _tagFunctionFactory = tagFunctionFactory;
        }

        public IXmlLoader CreateXmlLoader(IEnumerable<IXsdSchema> xsdShemas, ViewMode viewMode)
        {
            // Count() enumerates the whole sequence just to test whether it is empty.
            if (xsdShemas != null && xsdShemas.Count() != 0)
            {
                return new XmlLoaderWithXsd(xsdShemas, viewMode, _axeFactory, _tagFunctionFactory);
            }
            else
            {
                return new SimpleXmlLoader(viewMode, _axeFactory, _tagFunctionFactory);
            }
        }
    }
}
