/*
 * Shared state and recursion for builders: one builder fabric, normalizing empty and null-marker
 * values, and building a data-tree element from a XAML element's children.
 */
namespace LANBEREL.WpfFormEngine.Fabrics.Utils
{
    using System.Collections.Generic;
    using System.Xml.Linq;
    using LANBEREL.WpfFormEngine.XAML;

    public static class BuilderHelper
    {
        public static readonly string VALUE_EMPTY = "";

        public static IBuilderFabric fabric = new BuilderFabric();

        /// <summary>
        /// Null, empty and the null-marker string all become null, so callers test a single case.
        /// </summary>
        public static string ConvertToXmlValue(string value)
        {
            if (value == null || value == VALUE_EMPTY || value == XamlNamespace.XAML_VALUE_NULL)
            {
                return null;
            }
            return value;
        }

        /// <summary>
        /// Copies the root and drops the copy's children. It then adds whatever the builder of each
        /// non-collapsed child with a tag produces; builders that return null add nothing. The
        /// passed root is not edited here.
        /// </summary>
        public static XElement CreateTreeTags(XElement root)
        {
            XElement newBr = new XElement(root);
            var children = XamlParsing.GetNonCollapsedChildrenWithTag(newBr);
            newBr.Elements().Remove();

            foreach (var child in children)
            {
                var el = fabric.GetBuilder(child, true).CreateTreeTags();
                if (el != null)
                {
                    foreach (var xml in el)
                    {
                        newBr.Add(xml);
                    }
                }
            }

            return newBr;
        }
    }
}
