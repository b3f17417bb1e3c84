using LANBEREL.Resources.Tax;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Tax.DAL.Enums
{
    /// <summary>
    /// Тип параметра вложения
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum AttachmentParam
    {
        /// <summary>
        /// Every member's string value equals its own name, so renaming a member needs the string
        /// value to stay as is.
        /// </summary>
        [StringValue("InventoryDocumentCode", 0)]
        InventoryDocumentCode,

        [StringValue("KNDCode", 0)]
        KNDCode,

        [StringValue("BaseDocNumber", 0)]
        BaseDocNumber,

        [StringValue("BaseDocDate", 0)]
        BaseDocDate,

        [StringValue("SerialNumberOfRequestedDoc", 0)]
        SerialNumberOfRequestedDoc,

        [StringValue("DocDate", 0)]
        DocDate,

        [StringValue("DocNumber", 0)]
        DocNumber,

        [StringValue("TotalSumInDoc", 0)]
        TotalSumInDoc,

        [StringValue("AmountOfTaxInDoc", 0)]
        AmountOfTaxInDoc,

        [StringValue("SubjectOfDoc", 0)]
        SubjectOfDoc,

        [StringValue("PeriodOfDoc", 0)]
        PeriodOfDoc,

        [StringValue("RequisitesOfPerson", 0)]
        RequisitesOfPerson,

        [StringValue("DocName", 0)]
        DocName,

        [StringValue("GroupId", 0)]
        GroupId,

        [StringValue("AnswerEntity", 0)]
        AnswerEntity,

        [StringValue("BaseDocInfo", 0)]
        BaseDocInfo,

        [StringValue("BaseDocFileName", 0)]
        BaseDocFileName,

        /// <summary>
        /// Stored values for these keys live in untyped object slots.
        /// </summary>
        [StringValue("IsZipped", 0)]
        IsZipped,

        [StringValue("ContentFileName", 0)]
        ContentFileName,

        [StringValue("BelongsToMainDoc", 0)]
        BelongsToMainDoc,
    }
}
