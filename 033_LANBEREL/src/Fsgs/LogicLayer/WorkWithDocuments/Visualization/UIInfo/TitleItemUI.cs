using System.Collections.Generic;
using System.Windows;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UIInfo
{
    /// <summary>
    /// A single title-page item is a leaf in the form tree; adding children to it is always
    /// rejected.
    /// </summary>
    public class TitleItemUI :  AbstractUIInfo<IMetaFormTitleItem, Entities.StatisticalReport.IReportTitleItem>
    {
        /// <summary>
        /// This always throws, even when the children sequence is empty.
        /// </summary>
        public override void AddChildren(IEnumerable<FrameworkElement> children)
        {
            throw new System.Exception("Can't add children!");
        }
    }
}
