/*
 * Picks the object that adds repeated elements to a form's XAML tree. Section-like and tab-control
 * containers get a DynamicSectionAddElement bound to this fabric. Elements nested anywhere under a
 * dynamic grid's row template get an ExDynamicGridAddRow.
 */
namespace LANBEREL.WpfFormEngine.Fabrics
{
    using System;
    using System.Linq;
    using System.Xml.Linq;
    using LANBEREL.WpfFormEngine.XAML;

    internal class AddElementExFabric : IAddElementFabric
    { 
        #region CreateObjects

        public IAddElement GetIAddElement(XElement xaml, XElement xml)
        {
            if (xaml.Name == XamlNamespace.XAML_EX_SECTION ||
                xaml.Name == XamlNamespace.XAML_EX_TABCONTROL ||
                xaml.Name == XamlNamespace.XAML_SELECTINGEXSECTION ||
                xaml.Name == XamlNamespace.XAML_SELECTINGWORKERSECTION ||
                xaml.Name == XamlNamespace.XAML_SECTIONTABCONTROL
                )
            {
                return new DynamicSectionAddElement(xaml, this);
            }
            else if(xaml.Ancestors().Count(e => e.Name == XamlNamespace.XAML_EX_DYNAMICGRID + XamlNamespace.XAML_EX_DYNAMICGRID_ROWTEMPLATE) != 0)
            {
                return new ExDynamicGridAddRow(xaml);
            }
            // Neither case matched, so the caller gets null and has no adder for this element.
            return null;
        }

        #endregion
    }
}
