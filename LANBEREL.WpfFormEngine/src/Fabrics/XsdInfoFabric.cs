/*
 * Creates XSD info readers and registrars for form controls. Only elements whose full name is in a
 * fixed list of supported controls get one. Both element-based methods work with the attribute
 * named by ExControl.strRegXsdEqual. The string overload parses info text directly and is not
 * limited by the list.
 */
namespace LANBEREL.WpfFormEngine.Fabrics
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using LANBEREL.WpfFormEngine.ExecutionForms;
    using LANBEREL.WpfFormEngine.XAML;
    
    public class XsdInfoFabric : IXsdInfoFabric
    {
        /// <summary>
        /// Control names that carry XSD info; matched by full XName, namespace included.
        /// </summary>
        protected IEnumerable<XName> _namespaces;

        public XsdInfoFabric()
        {
            _namespaces = new List<XName>
                                  {
                        XamlNamespace.XAML_EX_GRID,
                        XamlNamespace.XAML_EX_TEXTBOX,
                        XamlNamespace.XAML_EX_TEXTBOXADDER,
                        XamlNamespace.XAML_EX_WATERTEXTBOX,
                        XamlNamespace.XAML_EX_DICTIONARY,
                        XamlNamespace.XAML_EX_TABCONTROL,
                        XamlNamespace.XAML_EX_TAB,
                        XamlNamespace.XAML_EX_SECTION,
                        XamlNamespace.XAML_EX_LABEL,
                        XamlNamespace.XAML_EX_DATEPICKER,
                        XamlNamespace.XAML_EX_TEXTBLOCK,
                        XamlNamespace.XAML_EX_XMLGROUP,
                        XamlNamespace.XAML_SELECTINGEXSECTION,
                        XamlNamespace.XAML_SELECTINGWORKERSECTION,
                        XamlNamespace.XAML_EX_DYNAMICDICTIONARY,
                                  };
        }

        public IRegXsdInfo RegXsdInfo(XElement xaml)
        {
            // Unsupported controls get null, so callers must check the result before use.
            IRegXsdInfo info = null;
            var key = xaml.Name;
            if (_namespaces.Contains(key))
            {
                info = new AddDefaultInfoXaml(xaml, ExControl.strRegXsdEqual);
            }
            return info;
        }
        public IGetXsdInfo GetXsdInfo(XElement xaml)
        {
            IGetXsdInfo info = null;
            var key = xaml.Name;
            if (_namespaces.Contains(key))
            {
                // The info is parsed here, and a new object is made on every call.
                info = new GetDefaultInfoXsd(xaml, ExControl.strRegXsdEqual);
            }

            return info;
        }

        public IGetXsdInfo GetXsdInfo(string textInfo)
        {
            return new GetDefaultInfoXsd(textInfo);
        }
    }
}
