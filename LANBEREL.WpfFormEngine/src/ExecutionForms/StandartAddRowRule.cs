/*
 * Adds a new row at every Count-th group position, where Count is read from the element passed to
 * the constructor.
 */
using System;
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    internal class StandartAddRowRule : IAddRowRule
    {
        private XElement _xaml;
        public StandartAddRowRule(XElement xaml)
        {
            _xaml = xaml;
        }
        #region IAddRowRule Members

        public bool NeedAddRow(XElement xml, int currentGroupPosition)
        {
            // Count is parsed on every call. For example, with Count 3 the result is true at
            // positions 0, 3 and 6, and false in between.
            int numOfRows = Convert.ToInt32(_xaml.Attribute("Count").Value);
            return (currentGroupPosition % numOfRows == 0);
        }

        #endregion
    }
}
