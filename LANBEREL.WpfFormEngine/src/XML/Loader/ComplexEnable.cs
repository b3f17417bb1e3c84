/*
 * Runs three enablers on the same element in a fixed order: show collapsed ancestors, mark the
 * enclosing tab as loaded, then select the enclosing choice group.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.XML.Loader
{
    public class ComplexEnable : IEnableFormElement
    {
        private List<IEnableFormElement> _listEnable;

        public ComplexEnable()
        {
            _listEnable = new List<IEnableFormElement> { new ShowCollapsed(), new TabEnable(),  new ChoiceEnable()};
        }

        public void Enable(XElement xaml)
        {
            foreach (var enable in _listEnable)
            {
                enable.Enable(xaml);
            }
        }
    }
}
