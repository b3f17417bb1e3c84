using System.Collections.Generic;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.LogicLayer.Entities;

namespace LANBEREL.Tax.LogicLayer.Constants
{
    /// <summary>
    /// Константы декларации
    /// </summary>
    public class TaxDocumentConstants
    {
        /// <summary>
        /// Коллекция декларации и приложений, необходимых в базе данных
        /// </summary>
        public static readonly IEnumerable<AttachsForBuhOtch> AttachsForBuh = new List<AttachsForBuhOtch>
            {
                new AttachsForBuhOtch("0710096", 005.02m, new[]
                    {
                        AttachmentType.Xsd,
                        AttachmentType.Format,
                        AttachmentType.ExcelMatrix
                    }),
                new AttachsForBuhOtch("0710096", 005.03m, new[] {AttachmentType.Xsd}),
                new AttachsForBuhOtch("0710099", 005.07m, new[] {AttachmentType.Xsd, AttachmentType.Format, AttachmentType.ExcelMatrix}),
                new AttachsForBuhOtch("0710099", 005.08m, new[] {AttachmentType.Xsd, AttachmentType.Format}),
                new AttachsForBuhOtch("0710094", 005.01m, new[] {AttachmentType.Xsd}),
                new AttachsForBuhOtch("0710095", 005.01m, new[] {AttachmentType.Xsd, AttachmentType.Format})
            };
    }
}
