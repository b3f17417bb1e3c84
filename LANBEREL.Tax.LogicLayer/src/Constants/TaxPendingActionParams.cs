namespace LANBEREL.Tax.LogicLayer.Constants
{
    /// <summary>
    /// Параметры для пендинг действий отложенного вызова
    /// </summary>
    public class TaxPendingActionParams
    {
        /// <summary>
        /// Определяет, что действие предназначено для обновления года и периода деклаарции 1110018
        /// </summary>
        public const string TaxUpdateYearPeriodKnd1110018 = "TaxUpdateYearPeriodKnd1110018";

        /// <summary>
        /// Определяет, что действие предназначено для переноса содержимого передачи в файлы
        /// </summary>
        public const string TaxMoveTransfersContentToFiles = "TaxMoveTransfersContentToFiles";

        /// <summary>
        /// Определяет, что действие предназначено для прописывания rename в запрос.
        /// </summary>
        public const string TaxRenameRequest = "TaxRenameRequest";

        /// <summary>
        /// Определяет, что действие предназначено для изменения признака SetCanCustomSign у документов.
        /// </summary>
        public const string TaxSetCanCustomSign = "TaxSetCanCustomSign";

        /// <summary>
        /// Определяет, что действие предназначено для преобразования 
        /// исходящего файла в жалобу.
        /// </summary>
        public const string UpdateDocumentToComplaint = "UpdateDocumentToComplaint";

        /// <summary>
        /// Определяет, что действие предназначено для востановления документа из жалобы.
        /// </summary>
        public const string RecoveryComplaintToDocument = "RecoveryComplaintToDocument";

        /// <summary>
        /// Определяет, что действие предназначено для перезаполнения kndenet, [ПоказДИ] для вложения запроса 
        /// </summary>
        public const string FillKndForRequirementAttachs = "FillKndForRequirementAttachs";
    }
}
