/*
 * Turns a section into its data-tree element by passing it to BuilderHelper.CreateTreeTags, which
 * recurses through the child builders. Values are not read or written here: GetValue returns null
 * and every AddValue overload does nothing.
 */
namespace LANBEREL.WpfFormEngine.Fabrics
{
    using System.Collections.Generic;
    using System.Xml.Linq;
    using LANBEREL.WpfFormEngine.Fabrics.Utils;
    using LANBEREL.WpfFormEngine.XAML;
    
    public class ExSectionBuilder : AbstractBuilder
    {
        public ExSectionBuilder(XElement xaml)
            : base(xaml)
        {
        }

        public override IEnumerable<XElement> CreateTreeTags()
        {
            // When a template-elements child exists, a copy without it is used so the template
            // prototypes stay out of the output while the live section keeps them.
            if (_xaml.Element(XamlNamespace.XAML_EX_SECTION + ".TemplateElements") != null) 
            {
                XElement newBr = new XElement(_xaml);
                newBr.Element(XamlNamespace.XAML_EX_SECTION + ".TemplateElements").Remove();
                var xml = BuilderHelper.CreateTreeTags(newBr);
                return new List<XElement> { xml };
            }
            var result = BuilderHelper.CreateTreeTags(_xaml);
            return new List<XElement> { result };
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
