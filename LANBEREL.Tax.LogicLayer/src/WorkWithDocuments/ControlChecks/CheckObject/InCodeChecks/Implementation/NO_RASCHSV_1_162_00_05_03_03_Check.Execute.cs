using System.Collections.Generic;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation
{
    public partial class NO_RASCHSV_1_162_00_05_03_03_Check
    {
        /// <summary>
        /// The commit holds no control ratios of this form in code, only the helpers beside this
        /// piece, so the check gives no results.
        /// </summary>
        public override IEnumerable<ICameralCheckResult> Execute(IEnviroment env, IDocument document, IEnumerable<IDocument> relatedDocuments)
        {
            return new List<ICameralCheckResult>();
        }
    }
}
