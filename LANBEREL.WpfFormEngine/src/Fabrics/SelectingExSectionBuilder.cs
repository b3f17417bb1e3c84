/*
 * Builder for a selecting section that contributes tree tags but no value: GetValue returns null
 * and every AddValue overload ignores its input.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.Fabrics.Utils;
using LANBEREL.WpfFormEngine.XAML;

namespace LANBEREL.WpfFormEngine.Fabrics
{
    class SelectingExSectionBuilder : AbstractBuilder
    {
        public SelectingExSectionBuilder(XElement xaml)
            : base(xaml)
        { }
        

        public override IEnumerable<XElement> CreateTreeTags()
        {
            // When a TemplateElements property element exists, a deep copy without it is passed to
            // BuilderHelper. This keeps the templates out of the tree tags while the original
            // element keeps them.
            if (_xaml.Element(XamlNamespace.XAML_SELECTINGEXSECTION + ".TemplateElements") != null)
            {
                XElement new_xaml = new XElement(_xaml);
                new_xaml.Element(XamlNamespace.XAML_SELECTINGEXSECTION + ".TemplateElements").Remove();
                var res = BuilderHelper.CreateTreeTags(new_xaml);
                return new List<XElement>() { res };
            }
            var treeTag = BuilderHelper.CreateTreeTags(_xaml);
            return new List<XElement>() { treeTag };
        }

        public override object GetValue()
        {
            return null;
        }

        public override void AddValue(string value)
        {
        }

        public override void AddValue(XElement xml)
        {
        }

        public override void AddValue(XAttribute atr)
        {
        }
    }
}
