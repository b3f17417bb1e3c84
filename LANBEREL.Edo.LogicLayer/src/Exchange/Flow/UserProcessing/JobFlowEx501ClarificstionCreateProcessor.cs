using System.Linq;
using Edo.Repository.Xml.Format.DP_REZRUISP_1_990_01_05_01_02;
using Edo.Repository.Xml.Format.UVUTOCH;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository;
using System;
using ФайлDocument = Edo.Repository.Xml.Format.DP_REZRUISP_1_990_01_05_01_02.Файл;
using ФайлNote = Edo.Repository.Xml.Format.UVUTOCH.Файл;


namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
    /// <summary>
    /// Класс описывает алгоритм формирования экземпляра уведомления об уточнении получателем
    /// в результате реализации бизнес-процесса приглашения "Документы о приемке работ, услуг, передаче имущественных прав,
    /// подтверждающих факт выполнения работ, оказания услуг, передачи имущественных прав (сдачи-приемки выполненных работ)"
    /// Экземпляр электронного уведомления об уточнении, передаваемый заказчиком (формат UVUTOCH)
    /// </summary>
    internal sealed class JobFlowEx501ClarificstionCreateProcessor : NoteOfClarificationCreateProcessor<ФайлDocument>
    {
        #region Конструкторы
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="dalFacade">Фасад, для доступа к хранилищу данных ЭДО</param>
        /// <param name="varResources">Ресурсы изменяемые в процессе работы системы</param>
        /// <param name="serializationService">Сервис, для сериализации документов ЭДО</param>
        /// <param name="docNameFactory">Фабрика, для получения документа, трансформирующего наименование электронного документа</param>
        /// <param name="rejectionReason">Причина отказа от приглашения к обмену</param>
        public JobFlowEx501ClarificstionCreateProcessor(IEdoDalFacade dalFacade, IVariableResources varResources,
                                                        ISerializationService serializationService, IDocumentTransformFactory docNameFactory, string rejectionReason)
            : base(dalFacade, varResources, serializationService, docNameFactory, rejectionReason)
        {
        }
        #endregion

        #region Переопределение методов базового класса

        /// <summary>
        /// Сформировать секцию "СвУведУточ" документа "Уведомление об уточнении"
        /// </summary>
        /// <param name="noteBody">Формируемое уведомление об уточнении</param>
        /// <param name="invoiceDocObjRep">Документ о приемке работ (Акт Ц-3)</param>
        public override void BodyOfDocument(ФайлNote noteBody, ФайлDocument invoiceDocObjRep)
        {
            // Unlike the correction invoice processor, this reads СвДокПРУ.ИдентДок directly, with
            // no null guard. An acceptance document missing either section throws here instead of
            // producing a note with empty fields. The document's own date and number go into the
            // invoice-named fields ДатаСФ and НомСФ of the note.
            noteBody.Документ.СвУведУточ.ДанПолучДок = new ФайлДокументСвУведУточДанПолучДок
            {
                НаимДок = invoiceDocObjRep.ИдФайл,
                ДатаСФ = invoiceDocObjRep.Документ.СвДокПРУ.ИдентДок.ДатаДокПРУ,
                НомСФ = invoiceDocObjRep.Документ.СвДокПРУ.ИдентДок.НомДокПРУ,
            };
        }

        /// <summary>
        /// Переопределяемый метод, возвращает "Документ, подтверждающий факт выполнения работ, оказания услуг, передачи имущественных прав" (Акт Ц-3),
        /// зарегистрированный в рамках обмена, для которого создается уведомление об уточнении
        /// </summary>
        /// <param name="docExchange">Обмен, для которого формируется уведомление</param>
        /// <returns>Акт Ц-3</returns>
        public override IDocument GetDocument(IDocumentExchange docExchange)
        {
            // The search runs over the documents of the related transactions, not over the
            // exchange's own documents. FirstOrDefault takes the first JobFlowDoc in transaction
            // order. It returns null when no transaction carries one, so the caller must handle a
            // missing document.
            return docExchange.RelatedTransactions.SelectMany(t => t.RelatedDocuments)
                                                  .FirstOrDefault(d => d.Type == Repository.Enums.DocumentType.JobFlow);
        }

        #endregion
    }
}
