using System.Linq;
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    internal class RSV1_SECTION6AddRule : IAddRowRule
    {
        #region IAddRowRule Members

        /// <summary>
        /// Position 0 always starts a row. Otherwise the rule compares the second-to-last character
        /// of КодСтроки in this element and in the previous same-named descendant of the parent.
        /// For example, codes ending "10" and "20" differ ('1' vs '2'), so a row is added. Both
        /// codes need at least two characters.
        /// </summary>
        public bool NeedAddRow(XElement xml, int currentGroupPosition)
        {
            if (currentGroupPosition == 0)  //no rows added with this name
                return true;

            string stringCode = "КодСтроки";

            //get last row 
            var lastRow = xml.Parent.Descendants()
                            .Where(n => n.Name.LocalName == xml.Name.LocalName).ToList()
                            [currentGroupPosition - 1];

            //to compare code string
            string stringCodeLast = lastRow.Descendants().Where(o => o.Name.LocalName == stringCode).First().Value;

            //current row
            string stringCodeCurrent = xml.Descendants().Where(o => o.Name.LocalName == stringCode).First().Value;
            
            //add new row if the code section differs
            return (stringCodeCurrent[stringCodeCurrent.Length - 2] != stringCodeLast[stringCodeLast.Length - 2]);
        }

        #endregion
    }
}
