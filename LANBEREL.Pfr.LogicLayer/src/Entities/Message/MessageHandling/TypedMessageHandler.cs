using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Attributes;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Transport;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Streams;
using LANBEREL.Utility.Extensions;
using LANBEREL.UnitOfWork;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Extensions;
using LANBEREL.Repository.Activities;
using LANBEREL.Infrastructure.DAL;
using System.Collections;
using LANBEREL.Resources.Pfr;
using LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling.Utility;
using LANBEREL.Infrastructure.Interface.Utility;

namespace LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling
{
    /// <summary>
    /// Обработчик транзакции, работающий с типизированным сообщением (DocumentExchangeMessage).
    /// </summary>
    abstract class TypedMessageHandler : ITypedMessageHandler
    {
        protected ITransaction Transaction;

        /// <summary>
        /// Полный документооборот, к которому относится текущая транзакция.
        /// </summary>
        protected IDocumentExchange Exchange;

        /// <summary>
        /// Документ-контейнер, в котором пришла текущая транзакция.
        /// </summary>
        protected Package Package;

        /// <summary>
        /// Элемент очереди обработки контейнеров: связь между контейнером, текущей транзакцией и типом.
        /// </summary>
        protected IProcessingQueueItem QueueItem;

        /// <summary>
        /// Интерфейс доступа к источнику данных Context.
        /// </summary>
        protected IPfrDalFacade Context;

        /// <summary>
        /// Подключение, куда будет отправлена исходящая транзакция-ответ.
        /// </summary>
        protected IConnection Connection;

        /// <summary>
        /// Интерфейс подключения к хранилищу настроек
        /// </summary>
        protected IPfrSettingsService _settings;

        /// <summary>
        /// Экземпляр объекта Unit of Work
        /// </summary>
        protected IPfrUoWService _uowService;

        protected IWcfFactory _wcfFactory;

        protected ICryptoService _cryptoService;

        /// <summary>
        /// Экземпляр объекта Unit of Work для обновления информации о БО
        /// </summary>
        IInfrastructureUoWService _uowInfrastructureService;

        /// <summary>
        /// Репозиторий блокировок обновления
        /// </summary>
        IUpdateLockRepository _updateLockRepository;

        /// <summary>
        /// Текущий набор исполняемых действий
        /// </summary>
        readonly IPfrActivitiesSet _activitiesSet;

        /// <summary>
        /// Обработчик транзакции
        /// </summary>
        /// <param name="exchange"></param>
        /// <param name="tran"></param>
        /// <param name="package"></param>
        /// <param name="queueItem"></param>
        /// <param name="context"></param>
        protected TypedMessageHandler(
            IDocumentExchange exchange,
            ITransaction tran,
            Package package,
            IProcessingQueueItem queueItem,
            IPfrDalFacade context,
            IPfrSettingsService settings,
            ICryptoService cryptoService,
            IPfrUoWService uowService,
            IWcfFactory wcfFactory,
            IInfrastructureUoWService uowInfrastructureService,
            IUpdateLockRepository updateLockRepository,
            IPfrActivitiesSet activitiesSet)
        {
            this.Exchange = exchange;
            this.Transaction = tran;
            this.Package = package;
            this.QueueItem = queueItem;
            this.Context = context;
            // Connection is resolved here from Exchange and Context, so both must be assigned
            // before this line; moving it up would dereference null fields. It may be null when no
            // connection matches the exchange identifier.
            this.Connection = this.GetConnectionFor(this.Exchange);
            this._settings = settings;
            this._cryptoService = cryptoService;
            this._wcfFactory = wcfFactory;
            this._uowService = uowService;
            this._uowInfrastructureService = uowInfrastructureService;
            this._updateLockRepository = updateLockRepository;
            this._activitiesSet = activitiesSet;
        }

        /// <summary>
        /// тип обработчика.
        /// </summary>
        public abstract PackageVersion Version { get; }

        /// <summary>
        /// Имя системы отправителя сообщения
        /// </summary>
        public string SenderSystem => Repository.Constants.DefaultSenderSystemName;

        /// <summary>
        /// Обработать транзакцию.
        /// </summary>
        protected abstract void Handle();

        /// <summary>
        /// Имеет ли ответ
        /// </summary>
        protected virtual bool HasReply => false;

        /// <summary>
        /// Ответить
        /// </summary>
        protected virtual void Reply()
        {
        }

        /// <summary>
        /// Выполняет обработку текущей транзакции.
        /// </summary>
        public void HandleTransaction()
        {
            // Handle always runs first; the connection and department refresh and the reply happen
            // only for handlers that override HasReply to true.
            Handle();
            if (HasReply)
            {
                // Department data is refreshed before Reply so the reply template reads current
                // department e-mail, registration number and code.
                UpdateConnectionPfrDepartment();
                Reply();
            }
        }

        /// <summary>
        /// Перевести время по Москве в нулевое время
        /// </summary>
        /// <param name="pfrDateTime">Время по Москве</param>
        /// <returns>Пересчитанное время</returns>
        public DateTime GetUtcDateTime(DateTime pfrDateTime)
        {
            // Relies on Connection and its main department being set; a null connection from the
            // constructor lookup fails here.
            return pfrDateTime.FromPFRToUtcTime(Connection.MainPfrDepartment.TimeZone);
        }

        /// <summary>
        /// Добавляет файлы сообщения к транзакции.
        /// </summary>
        /// <param name="connection">Подключение.</param>
        /// <param name="tran">Транзакция сообщения, куда добавляются файлы.</param>
        /// <param name="packageFiles">Файлы сообщения.</param>
        protected void AddDocumentsToMessage(IConnection connection, ITransaction tran, IEnumerable<IPackageFile> packageFiles)
        {
            // The cast in the foreach means any item that is not a PackageFile throws
            // InvalidCastException at run time.
            foreach (PackageFile packageFile in packageFiles)
            {
                IDocument transactionDoc = Context.Repositories.DocumentRepository
                    .CreateNew()
                    .ForConnection(connection)
                    .SetTypeAndVersion(PFRDocumentType.None, 0)
                    .CreationDate(new DateTime(DateTime.UtcNow.Ticks, DateTimeKind.Utc))
                    .Done();

                transactionDoc.FileName = packageFile.Name;
                transactionDoc.ContentType = packageFile.ContentType;
                transactionDoc.InPackageID = packageFile.ID;
                transactionDoc.ExchangeDocType = packageFile.DocumentType;
                //все документы входящие считаем просмотренными
                transactionDoc.Viewed = true;

                // When the flag is set the document is created with no content copied, only its
                // metadata and signatures.
                if (!packageFile.NoContentNodeForDescription) // Для документов ожидающих оригиналов не формировать Content
                {
                    using (Stream stream = StreamLocator.GetTempStream(packageFile.TryGetOriginalContent()))
                    {
                        // Копируем контент в документ
                        stream.StreamCopyTo(transactionDoc.Content);
                    }
                }

                foreach (SignatureFile signature in packageFile.Signatures)
                {
                    // Добавляем файл подписи к пакету.
                    string sigFileName = PackageManager.GetPackageItemFileSystemName(signature);
                    using (Stream sigStream = StreamLocator.GetTempStream(signature.Content))
                    {
                        // Each signature keeps its thumbprint and file-system name, and its role
                        // is copied onto the stored signature type.
                        transactionDoc.AddSignature(sigStream, signature.Thumbprint, sigFileName).Type = signature.Role;
                    }
                }

                tran.AddDocument(transactionDoc);
            }
        }

        /// <summary>
        /// Возвращает поток с содержимым зипа, упакованного из данного пакета.
        /// Получаемый поток освобождается вызывающим кодом.
        /// </summary>
        /// <param name="pack">Пакет, содержимое которого необходимо упаковать.</param>
        /// <returns>Поток с содержимым упакованного пакета.</returns>
        protected Stream GetZipStream(IPackage pack)
        {
            // The caller owns and must dispose the stream; rewinding to 0 lets it be read from the
            // start.
            MemoryStream result = new MemoryStream();
            pack.SaveZip(result);
            result.Position = 0;
            return result;
        }

        /// <summary>
        /// Добавить текст предупреждения в транзакцию
        /// </summary>
        /// <param name="warning">текст предупреждения</param>
        protected void AddTextToMessageWarning(string warning)
        {
            if (string.IsNullOrEmpty(warning))
            {
                return;
            }

            this.Transaction.AddWarning(warning);
            return;
        }

        /// <summary>
        /// Добавить текст предупреждения в транзакцию
        /// </summary>
        /// <param name="warning">текст предупреждения</param>
        /// <param name="header">Заголовок</param>
        /// <param name="addHeaderOnlyIfMessageWarningEmpty">добавлять текст заголовка, если нет текста предупреждения</param>
        protected void AddTextToMessageWarning(string warning, string header, bool addHeaderOnlyIfMessageWarningEmpty)
        {
            // Despite the name, this is true when the warning text is present.
            var isMessageWarningEmpty = !string.IsNullOrEmpty(warning);

            if (!string.IsNullOrEmpty(header))
            {
                // With the flag set, the header is written only if the transaction has no warning
                // yet and a warning follows, so it appears once, above the first warning.
                if (!addHeaderOnlyIfMessageWarningEmpty || (string.IsNullOrEmpty(this.Transaction.Warning) && isMessageWarningEmpty))
                {
                    this.Transaction.AddWarning(header);
                }
            }

            if (isMessageWarningEmpty)
            {
                this.Transaction.AddWarning(warning);
            }

            return;
        }

        /// <summary>
        /// Обновить предупреждение по транзакции в документообороте
        /// (Можно вызывать только после HandleTransaction)
        /// </summary>
        protected void UpdateDocumentExchangeWarning()
        {
            // Transaction.Warning is only complete after the handler has added all its warnings.
            if (!string.IsNullOrEmpty(this.Transaction.Warning))
            {
                this.Exchange.TryAddWarning(this.Transaction.Warning);
            }
        }

        protected void AddExtraPFRCerts(IPackageBuilder builder, IPFRDepartment dep, string cryptThumbprint)
        {
            // Every department certificate thumbprint except the one used for encryption is added,
            // so the encryption certificate is not listed twice.
            builder.ExtraPFRCertThumbprints.AddRange(
                from c in dep.Certificates
                select c.CertificateThumbprint
                into cert
                where cert != cryptThumbprint
                select cert
                );

        }

        /// <summary>
        /// Сделать шаблон транзакции-ответа с основными полями
        /// </summary>
        /// <param name="type">Тип транзакции.</param>
        /// <returns>Шаблонная транзакция.</returns>
        protected ITransaction GetReplyTransactionTemplate(TransactionType type, IPFRDepartment targetDepartment)
        {
            ITransaction replyTran = Exchange.AddTransaction(type);
            replyTran.CreateDate = DateTime.UtcNow;
            replyTran.From = Connection.Email;
            replyTran.To = targetDepartment.Email;
            replyTran.PackageVersion = Version;

            replyTran.ToRegNumber = targetDepartment.RegistrationNumber;
            replyTran.FromRegNumber = Connection.RegistrationNumber;

            // The "N" format gives 32 hex digits with no dashes; the name is
            // regnumber_pfrcode_guid.zip, and the guid keeps it unique.
            string guidStr = Guid.NewGuid().ToString("N").ToLower();
            replyTran.ZipContentName = "{0}_{1}_{2}.zip".SetParams(Connection.RegistrationNumber, targetDepartment.PFRCode, guidStr);
            return replyTran;
        }

        /// <summary>
        /// Получить категорию сообщения по её тексту
        /// </summary>
        /// <returns>Категория сообщения. В случае ошибки парсинга возвращается "Иное"</returns>
        /// <param name="categoryText">Текст, соответствующий категории</param>
        /// <param name="letterKind">Категория</param>
        protected bool TryGetCategoty(string categoryText, out PFRLetterKind letterKind)
        {
            // letterKind stays Other when parsing throws, so callers may use it even on a false
            // result.
            letterKind = PFRLetterKind.None;
            try
            {
                letterKind = LetterExchangeCategoryAttribute.GetFromStringValue<PFRLetterKind>(categoryText);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Определяет ОПФР по коду ОПФР в ответном сообщении и коду ОПФР в атрибуте ToRegNumber ЭВД, размещенного в теле сообщения, учитывая привязки ДО.
        /// </summary>
        /// <returns>ОПФР</returns>
        protected IPFRDepartment GetTargetDepartment()
        {
            IPFRDepartment targetDep;
            //ЭВД
            if (Exchange.IsEVDLayout)
            {
                // In EVD layout the department code is taken from the transaction subject, which
                // is parsed as an EVD file name.
                var evdLayoutFileName = new EvdLayoutPFRFileName(Transaction.Subject);
                var codePfrAgency = evdLayoutFileName.CodePFRAgency;
                targetDep = GetDepartmentByCode(codePfrAgency);
            }
            //стандарт v1.1 и выше
            else if (Connection.AdditionalPfrDepartment == null)
            {
                targetDep = Connection.MainPfrDepartment; //связь с одним отделением
            }
            else //2 ответвления, определяем по коду ОПФР
            {
                // First throws if the exchange has no transactions.
                var tran = Exchange.Transactions.First(); //по стандарту только 1 транзакция
                // Only a 7-character registration number counts; ToRegNumber is checked before
                // FromRegNumber, and if neither fits the method throws.
                string depNum =
                    !string.IsNullOrEmpty(tran.ToRegNumber) && tran.ToRegNumber.Length == 7 ? tran.ToRegNumber :
                    !string.IsNullOrEmpty(tran.FromRegNumber) && tran.FromRegNumber.Length == 7 ? tran.FromRegNumber :
                    null;

                if (string.IsNullOrEmpty(depNum))
                    throw new Exception("Не удалось определить привязку ДО к органу ПФР");

                targetDep = GetDepartmentByCode(depNum);
            }
            return targetDep;
        }

        /// <summary>
        /// Обновляет привязки
        /// </summary>
        private void UpdateConnectionPfrDepartment()
        {
            _activitiesSet
                .GetUpdateConnectionActivity(Connection, UpdateMode.Update)
                .Run(new ProgressReportBackground());

            // The main department is always refreshed, and the additional one only when it exists.
            ICollection<IPFRDepartment> departmentsToUpdate = new List<IPFRDepartment> { Connection.MainPfrDepartment };

            if (Connection.AdditionalPfrDepartment != null)
            {
                departmentsToUpdate.Add(Connection.AdditionalPfrDepartment);
            }
            _activitiesSet
                .GetUpdateDepartmentsActivity(UpdateMode.Update, () => departmentsToUpdate)
                .Run(new ProgressReportBackground());
        }

        /// <summary>
        /// Возвращает связь для обработки входящего эл сообщения. 
        /// </summary>
        /// <param name="exchange">Документооборот для которого ищется связь.</param>
        /// <returns>Связь.</returns>
        private IConnection GetConnectionFor(IDocumentExchange exchange)
        {
            IConnection relatedConnection = Context.Repositories.ConnectionRepository
                .Query(new PfrConnectionQueryParam
                {
                    ConnectionIdentifiers = new[] { exchange.RelatedConnectionIdentifier },
                })
                .FirstOrDefault();

            return relatedConnection;
        }

        /// <summary>
        /// Возвращает ОПФР по его коду
        /// </summary>
        /// <param name="departmentCode">Код ОПФР</param>
        private IPFRDepartment GetDepartmentByCode(string departmentCode)
        {
            IPFRDepartment targetDep = Context.Repositories.PFRDepartmentRepository
                .Query(new PfrDepartmentQueryParam { RegNumber = departmentCode })
                .FirstOrDefault();

            // A missing department is an error, not a null result, so callers never get null back.
            if (targetDep == null)
                throw new Exception(string.Format("Орган ПФР с кодом {0} не найден в базе", departmentCode));
            return targetDep;
        }

        /// <summary>
        /// Обработка имени файла для устранения ошибок в пакетах от сторонних обработчиков
        /// </summary>
        /// <param name="fileName">Текущее имя файла</param>
        /// <returns>Корректное имя файла</returns>
        private static string GetPackageFileName(string fileName)
        {
            if (IsPackageDescription(fileName)) return Repository.Constants.PackageDescriptionFileName;
            if (IsPackageDescriptionSign(fileName)) return Repository.Constants.PackageDescriptionSignFileName;

            return fileName;
        }

        /// <summary>
        /// Проверка что файл является описанием пакета
        /// </summary>
        /// <param name="fileName">Имя файла</param>
        /// <returns>Является ли файл описанием пакета</returns>
        static bool IsPackageDescription(string fileName)
        {
            // A substring match, so any name containing the description file name is normalised to
            // it. The description check runs first, so a name matching both becomes the
            // description name.
            if (fileName.Contains(Repository.Constants.PackageDescriptionFileName))
                return true;
            return false;
        }

        /// <summary>
        /// Проверка что файл является подписью описания пакета
        /// </summary>
        /// <param name="fileName">Имя файла</param>
        /// <returns>Является ли файл подписью описания пакета</returns>
        static bool IsPackageDescriptionSign(string fileName)
        {
            if (fileName.Contains(Repository.Constants.PackageDescriptionSignFileName))
                return true;
            return false;
        }

        /// <summary>
        /// Добавляет элемент в архив
        /// </summary>
        /// <param name="zipStream">Поток архива</param>
        /// <param name="fileName">Имя файла</param>
        /// <param name="fileContent">Содержимое файла</param>
        private static void AddZipEntry(ZipOutputStream zipStream, string fileName, byte[] fileContent)
        {
            var entry = new ZipEntry(fileName);
            zipStream.PutNextEntry(entry);
            // Writes the whole array as one entry; a null array throws.
            zipStream.Write(fileContent, 0, fileContent.Length);
        }

        /// <summary>
        /// Сравнивает массивы сведений о документах.
        /// </summary>
        /// <param name="storedArray">массив с уже сохраненными сведениями</param>
        /// <param name="receivedArray">массив с полученными сведениями</param>
        /// <returns>разница в сравнении массивов</returns>
        protected string CompareDocumentInfoArrays(IEnumerable<DocumentInfo> storedArray, IEnumerable<DocumentInfo> receivedArray)
        {
            StringBuilder sb = new StringBuilder();

            // A null list is treated as empty, so every item on the other side is reported as
            // extra or missing.
            if (storedArray == null)
                storedArray = new DocumentInfo[0];
            if (receivedArray == null)
                receivedArray = new DocumentInfo[0];

            // The stored list is copied so matched records can be removed without touching the
            // caller's data; whatever is left at the end is reported as missing.
            List<DocumentInfo> cloneStoredArray = new List<DocumentInfo>(storedArray);

            //Если в подтверждении есть дубликаты, то такие подтверждения удаляем
            DocumentInfo[] distinctСonfirmFiles = receivedArray.Distinct(new DocumentInfoEquatableComparer()).ToArray();
            if (receivedArray.Count() != distinctСonfirmFiles.Length)
            {
                sb.Append(Text.DuplicatesWereFound + Environment.NewLine);
                // Contains uses DocumentInfo.Equals by ID and name, so a duplicate that differs
                // only in its ID is listed here, while an exact copy of a kept item is not.
                foreach (DocumentInfo duplicatesConfirmFile in receivedArray.Where(p => !distinctСonfirmFiles.Contains(p)))
                {
                    sb.AppendFormat("\t{0}{1}",
                        duplicatesConfirmFile.FileName,
                        Environment.NewLine);
                }

                receivedArray = distinctСonfirmFiles;
            }

            foreach (DocumentInfo confirmFile in receivedArray)
            {
                // An exact match on both ID and name is checked first; a match on name only is
                // then reported as an ID mismatch but still consumes the stored record.
                if (cloneStoredArray.Any(p => p.Equals(confirmFile)))
                {
                    DocumentInfo storedRecord = cloneStoredArray.First(p => p.Equals(confirmFile));
                    cloneStoredArray.Remove(storedRecord);
                }
                else if (cloneStoredArray.Any(p => p.FileName.Equals(confirmFile.FileName, StringComparison.Ordinal)))
                {
                    DocumentInfo storedRecord = cloneStoredArray.First(p => p.FileName.Equals(confirmFile.FileName, StringComparison.Ordinal));
                    sb.AppendFormat(Text.ReceiveConfirmDocumentIDMismatch,
                        storedRecord.FileName, storedRecord.DocumentID, confirmFile.DocumentID, Environment.NewLine);
                    cloneStoredArray.Remove(storedRecord);
                }
                else
                {
                    sb.AppendFormat(Text.TransactionHasUnnecessaryFile,
                        confirmFile.FileName, confirmFile.DocumentID, Environment.NewLine);
                }
            }

            // Stored records that nothing in the confirmation matched, for example one sent but
            // not confirmed, are reported as missing files.
            foreach (DocumentInfo record in cloneStoredArray)
            {
                sb.AppendFormat(Text.FileMisssing,
                    record.FileName, record.DocumentID, Environment.NewLine);
            }

            return sb.ToString();
        }
    }

    namespace Utility
    {
        class DocumentInfo : IEquatable<DocumentInfo>
        {
            public string DocumentID { get; private set; }
            public string FileName { get; private set; }

            public DocumentInfo(string documentID, string fileName)
            {
                this.DocumentID = documentID;
                this.FileName = fileName;
            }

            public bool Equals(DocumentInfo docInfo)
            {
                // Empty or null fields never match, even against each other, and a null argument
                // throws.
                if (
                    !string.IsNullOrEmpty(this.DocumentID) && this.DocumentID.Equals(docInfo.DocumentID, StringComparison.Ordinal) &&
                    !string.IsNullOrEmpty(this.FileName) && this.FileName.Equals(docInfo.FileName, StringComparison.Ordinal)
                    )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Сравнивает сведения о документах по имени файла
        /// </summary>
        class DocumentInfoEquatableComparer : IEqualityComparer<DocumentInfo>
        {
            public bool Equals(DocumentInfo docInfo1, DocumentInfo docInfo2)
            {
                // Culture-independent ordinal match on file name only; a null FileName throws.
                return docInfo1.FileName.Equals(docInfo2.FileName);
            }

            public int GetHashCode(DocumentInfo docInfo)
            {
                return docInfo.FileName.GetHashCode();
            }
        }

        /// <summary>
        /// Аргументы события ошибки обработки
        /// </summary>
        public class HandleErrorEventArgs : EventArgs
        {
            public Exception Exception { get; private set; }

            public HandleErrorEventArgs(Exception ex)
            {
                this.Exception = ex;
            }
        }
    }
}
