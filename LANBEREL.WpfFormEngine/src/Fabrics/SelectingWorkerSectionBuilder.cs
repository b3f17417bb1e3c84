/*
 * Builds tree tags for a selecting worker section and holds no value. It matches
 * SelectingExSectionBuilder except for the element name used to find the template part.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.Fabrics.Utils;
using LANBEREL.WpfFormEngine.XAML;

namespace LANBEREL.WpfFormEngine.Fabrics
{
    class SelectingWorkerSectionBuilder : AbstractBuilder
    {
        public SelectingWorkerSectionBuilder(XElement xaml)
            : base(xaml)
        { }

        public override IEnumerable<XElement> CreateTreeTags()
        {
            if (_xaml.Element(XamlNamespace.XAML_NAME_SELECTINGWORKERSECTION + ".TemplateElements") != null)
            {
                // The copy is edited so the TemplateElements child is dropped only from what
                // BuilderHelper sees; removing it from _xaml itself would strip the templates from
                // the element that stays in the form.
                XElement new_xaml = new XElement(_xaml);
                new_xaml.Element(XamlNamespace.XAML_NAME_SELECTINGWORKERSECTION + ".TemplateElements").Remove();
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
