/*
 * Serializable holder for a period's Start and End, both kept as plain strings with no format or
 * ordering check.
 */
using System;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments.Declarations.Inventory
{
    [Serializable]
    public class DocPeriod
    {
        #region Members

        private string _start;
        private string _end;

        #endregion

        #region Properties

        public string Start
        {
            get { return _start; }
            set { _start = value; }
        }

        public string End
        {
            get { return _end; }
            set { _end = value; }
        }

        #endregion
        
    }
}
