/*
 * Loader used when no XSD schemas are given. Prepare applies the axe found for each tagged
 * template element and then replaces content controls, while BeforeLoad adds nothing. When a
 * strategy handles an element, the tagged descendants of each of its templates are filled from the
 * same data element. The template itself, not a copy, is then added.
 */
using System;
using System.Linq;
using LANBEREL.FormInfrastructure;
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.Axe;
using LANBEREL.WpfFormEngine.XAML;
using LANBEREL.WpfFormEngine.Fabrics;
using LANBEREL.WpfFormEngine.TagFunction;

namespace LANBEREL.WpfFormEngine.XML
{
    internal class SimpleXmlLoader : BaseXmlLoader
    {
        public SimpleXmlLoader(ViewMode viewMode, IAxeFactory axeFactory, ITagFunctionFactory tagFunctionFactory)
            : base(viewMode, axeFactory, tagFunctionFactory)
        {
            _addElementFabric = new AddElementSimpleFactory(axeFactory);
        }

        public override void Prepare(XDocument xamlDoc)
        {
            // Tag values with no matching axe are skipped.
            foreach (var el in xamlDoc.Root.DescendantsAndSelf().Where(e => e.Attribute(XamlNamespace.XAML_ATR_TAG) != null))
            {
                var axe = _axeFactory.GetAxe(el.Attribute(XamlNamespace.XAML_ATR_TAG).Value);
                if (axe != null)
                {
                    axe.Apply(el);
                }
            }
            // Content controls are replaced only after every axe has been applied.
            xamlDoc.Root.ReplaceContentControls();
        }

        protected override void BeforeLoad(XDocument xaml)
        {
            // do nothing
        }

        protected override void MergeAddElementWithXml(IAddElement adder, XElement xml)
        {
            foreach (var template in adder.Template)
            {                
                foreach (var el in template.GetFirstDescedantsWithTag())
                {
                    MergeXamlWithXml(el, xml);
                }
                adder.AddElement(template);
            }
        }
    }
}
