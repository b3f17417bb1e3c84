using System.Linq;
using LANBEREL.Tax.DAL.Attributes;
using LANBEREL.Tax.DAL.Enums;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    /// <summary>
    /// The attachment parameter sets declared on the attachment types.
    /// </summary>
    public class TaxDalAndActivitiesTests
    {
        /// <summary>
        /// A scanned document has names other than DocScan for the same number; its parameter sets
        /// are found whichever name the value gives.
        /// </summary>
        [Fact]
        public void ScannedDocument_HasItsDeclaredParameterSets()
        {
            Assert.Contains(OptionalDocCodeParamsAttribute.GetAttachParamsFor(AttachmentType.DocScan),
                p => p.Item1.Value.Key == InventoryDocumentCodes.Code_1665 && p.Item1.Value.Value.SequenceEqual(new[] { AttachmentParam.AmountOfTaxInDoc }));
            Assert.Contains(RequiredForAllDocCodesParamsAttribute.GetForAllAttachParams(AttachmentType.DocScan),
                p => p.Item1.SequenceEqual(new[] { AttachmentParam.KNDCode, AttachmentParam.DocName }));
        }
    }
}
