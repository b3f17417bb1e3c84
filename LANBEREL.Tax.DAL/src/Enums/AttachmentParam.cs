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

        /// <summary>
        /// Заголовок вложения, передаваемый в форму.
        /// </summary>
        [StringValue("Title", 0)]
        Title,

        /// <summary>
        /// Адрес представления (схемы формы) вложения.
        /// </summary>
        [StringValue("ViewUrl", 0)]
        ViewUrl,

        /// <summary>
        /// Вложение создано в режиме экспресс-отправки.
        /// </summary>
        [StringValue("ExpressSelected", 0)]
        ExpressSelected,

        // Синонимы существующих ключей; стоят последними, чтобы не сдвигать нумерацию. Ключ
        // хранится числом, текстовое значение синонима совпадает с основным членом.

        /// <summary>
        /// КНД вложения, то же, что <see cref="KNDCode"/>.
        /// </summary>
        [StringValue("KNDCode", 0)]
        AttachKnd = KNDCode,

        /// <summary>
        /// КНД формы вложения (по нему выбирается способ открытия), то же, что <see cref="KNDCode"/>.
        /// </summary>
        [StringValue("KNDCode", 0)]
        Oid = KNDCode,

        /// <summary>
        /// Код документа в описи, то же, что <see cref="InventoryDocumentCode"/>.
        /// </summary>
        [StringValue("InventoryDocumentCode", 0)]
        InventoryCode = InventoryDocumentCode,

        /// <summary>
        /// Вид вложения описи (значение InventoryDocumentCodes), то же, что <see cref="InventoryDocumentCode"/>.
        /// </summary>
        [StringValue("InventoryDocumentCode", 0)]
        InventoryClass = InventoryDocumentCode,

        /// <summary>
        /// Дата формирования документа-вложения (ДатаФайлДок), то же, что <see cref="DocDate"/>.
        /// </summary>
        [StringValue("DocDate", 0)]
        AttachmentCreationDate = DocDate,

        /// <summary>
        /// Номер документа-основания (НомФайлДок требования), то же, что <see cref="DocNumber"/>.
        /// </summary>
        [StringValue("DocNumber", 0)]
        InitialDocNumber = DocNumber,

        /// <summary>
        /// Ключ группы вложений, то же, что <see cref="GroupId"/>.
        /// </summary>
        [StringValue("GroupId", 0)]
        AttachmentCatalog = GroupId,

        /// <summary>
        /// Ключ группы вложений, то же, что <see cref="GroupId"/>.
        /// </summary>
        [StringValue("GroupId", 0)]
        CommonTag = GroupId,

        /// <summary>
        /// Наименование представляемого документа группы, то же, что <see cref="DocName"/>.
        /// </summary>
        [StringValue("DocName", 0)]
        ProvidingDocument = DocName,

        /// <summary>
        /// Наименование документа, заданное пользователем, то же, что <see cref="DocName"/>.
        /// </summary>
        [StringValue("DocName", 0)]
        UserCaption = DocName,
    }
}
