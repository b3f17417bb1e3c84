/*
 * Wraps the builder for an element placed in a ContentControl, forwarding each call to the builder
 * BuilderFabric would pick for that element by name alone.
 */
using System.Collections.Generic;
using LANBEREL.WpfFormEngine.Fabrics.Utils;
using LANBEREL.WpfFormEngine.XAML;
using System.Xml.Linq;
using System.Linq;

namespace LANBEREL.WpfFormEngine.Fabrics
{
    public class ContentControlBuilder : AbstractBuilder
    {
        /// <summary>
        /// Null when the element lies inside a dynamic grid row template; then tree tags and value
        /// are null and AddValue calls do nothing.
        /// </summary>
        IBuilder builder;

        public ContentControlBuilder(XElement xaml) : base(xaml)
        {
            // Ancestor names are compared with the DynamicGrid name joined to the RowTemplate
            // suffix.
            if (xaml.Ancestors().Count(e => e.Name == XamlNamespace.XAML_EX_DYNAMICGRID + XamlNamespace.XAML_EX_DYNAMICGRID_ROWTEMPLATE) == 0)
            {
                // Passing checkRule false stops the fabric from returning another
                // ContentControlBuilder for the same element.
                builder = BuilderHelper.fabric.GetBuilder(xaml, false);
            }
        }

        public override IEnumerable<XElement> CreateTreeTags()
        {
            IEnumerable<XElement> res = null;
            if (builder != null)
            {
                res = builder.CreateTreeTags();
            }
            return res;
        }

        public override object GetValue()
        {
            object res = null;
            if (builder != null)
            {
                res = builder.GetValue();
            }
            return res;
        }

        public override void AddValue(string value)
        {
            if (builder != null)
            {
                builder.AddValue(value);
            }
        }

        public override void AddValue(XElement xml)
        {
            if (builder != null)
            {
                builder.AddValue(xml);
            }
        }

        public override void AddValue(XAttribute atr)
        {
            if (builder != null)
            {
                builder.AddValue(atr);
            }
        }
    }
}
