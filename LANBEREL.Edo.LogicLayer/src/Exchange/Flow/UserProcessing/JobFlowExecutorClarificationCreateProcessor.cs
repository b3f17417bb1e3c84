using System.Linq;
using Edo.Repository.Xml.Format.DP_REZRUISP_1_990_01_05_02_01;
using Edo.Repository.Xml.Format.UVUTOCH;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository;
using System;
using ФайлDocument = Edo.Repository.Xml.Format.DP_REZRUISP_1_990_01_05_02_01.Файл;
using ФайлNote = Edo.Repository.Xml.Format.UVUTOCH.Файл;


namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
    /// <summary>
    /// Класс описывает алгоритм формирования экземпляра уведомления об уточнении исполнителем
    /// в результате реализации бизнес-процесса приглашения "Документы о приемке работ, услуг, передаче имущественных прав,
    /// подтверждающих факт выполнения работ, оказания услуг, передачи имущественных прав (сдачи-приемки выполненных работ)"
    /// Экземпляр электронного уведомления об уточнении, передаваемый исполнителем  (формат UVUTOCH)
    /// </summary>
    internal sealed class JobFlowExecutorClarificationCreateProcessor : NoteOfClarificationCreateProcessor<ФайлDocument>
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
        public JobFlowExecutorClarificationCreateProcessor(IEdoDalFacade dalFacade, IVariableResources varResources,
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
        /// <param name="invoiceDocObjRep">Документ вида "Акт выполненных работ продавца"</param>
        public override void BodyOfDocument(ФайлNote noteBody, ФайлDocument invoiceDocObjRep)
        {
            // Same mapping as the customer-side processor, and the same rule applies: СвДокПРУ and
            // ИдентДок must be present, or this throws. НаимДок is the received file's identifier,
            // and the act's date and number fill ДатаСФ and НомСФ.
            noteBody.Документ.СвУведУточ.ДанПолучДок = new ФайлДокументСвУведУточДанПолучДок
            {
                НаимДок = invoiceDocObjRep.ИдФайл,
                ДатаСФ = invoiceDocObjRep.Документ.СвДокПРУ.ИдентДок.ДатаДокПРУ,
                НомСФ = invoiceDocObjRep.Документ.СвДокПРУ.ИдентДок.НомДокПРУ,
            };
        }


        /// <summary>
        /// Переопределяемый метод, возвращает "Акты выполненных работ" (Акт Ц-3) продавца,
        /// зарегистрированные в рамках обмена, для которого создается уведомление об уточнении
        /// </summary>
        /// <param name="docExchange">Обмен, для которого формируется уведомление</param>
        /// <returns>Акт выполненных работ продавца</returns>
        public override IDocument GetDocument(IDocumentExchange docExchange)
        {
            /*  На этапе, когда пакет с основным документом прошел формальный/структурный контроль, но еще не был принят 
              * статус обмена неопределенный, документ (получателя) прошедший переход  - 500_A  еще не добавлен в обмен.
              * Поэтому, для поиска используем связанные с обменом транзакции */
            return docExchange.RelatedTransactions.SelectMany(t => t.RelatedDocuments)
                             .FirstOrDefault(d => d.Type == Repository.Enums.DocumentType.JobFlow);
        }

        #endregion
    }
}
