using System;
using System.Collections.Generic;
using System.IO;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Repositories;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;
using LANBEREL.Resources.Pribevio;

namespace LANBEREL.Pribevio.LogicLayer.Entities.Document.CopyDocument
{
    /// <summary>
    /// Класс реализующий функционал копирования многочисленных документов
    /// </summary>
    public class CopyDocuments
    {
        /// <summary>
        /// Never assigned; the list to copy is always passed to Copy.
        /// </summary>
        private readonly IList<IDocument> _toCopyList;
        private IPribevioUoWService _uowService;
        private IDocumentRepository _repository;
        private IList<IDocument> _reslist;
        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="repository">Репозиторий текущей сессии</param>
        /// <param name="uowService">Сервис единиц работы</param>
        public CopyDocuments(IDocumentRepository repository, IPribevioUoWService uowService)
        {
            _uowService = uowService;
            _repository = repository;
        }

        /// <summary>
        /// Получаем результат копирования
        /// </summary>
        public IList<IDocument> GetListBack()
        {
            return _reslist;
        }

        /// <summary>
        /// Метод копирования файлов
        /// </summary>
        /// <param name="toCopyList"> Список объектов которые должны быть временно сохранены </param>
        /// <param name="nedsavelist"> Признак: сохранить список в бд? </param>
        public void Copy(IList<IDocument> toCopyList, IProgressReport report, bool nedsavelist = true)
        {
            try
            {
                var resCopyed = new List<IDocument>();

                report.ReportProgress(Text.StartCopyDocument); //Порция текста для главного экрана приложения

                foreach (var document in toCopyList)
                {
                    try
                    {
                        var cloned = Clone(document);//Временный файл сохраняет все свойства и параметры 
                        //Оригинального файла и то что подлежало копированию 
                        if (cloned.IsNotNull())
                        {
                            resCopyed.Add(cloned);
                        }
                    }
                    catch (Exception)
                    {
                        //Сообщение которое выводится у пользователя если процесс дублирования не удался
                        report.ReportError(new Exception(Text.ErrorCopyDocument));
                    }
                }
                // All clones are saved in one transaction and committed once. If a save fails, the
                // outer catch reports an error and nothing is committed.
                if (nedsavelist)
                {
                    //Сохраняем коллекцию
                    using (var session = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Open))
                    {
                        foreach (var copyed in resCopyed)
                        {
                            _repository.Save(copyed);
                        }
                        session.Commit();
                    }
                }
                else
                {
                    // _reslist is set only on this path; after a saving copy, GetListBack returns
                    // null or the result of an earlier call.
                    _reslist = resCopyed;
                }
            }
            catch (Exception)
            {
                //Сообщение которое выводится у пользователя если процесс дублирования не удался
                report.ReportError(new Exception(Text.ErrorCopyDocument));
            }
        }
        /// <summary>
        /// Метод создает клон(копию) заданного документа
        /// </summary>
        /// <param name="doc">Заданный(оригинальный) документ</param>
        private IDocument Clone(IDocument doc)
        {
            // tempContentPath is computed but never used.
            var tempContentPath = Path.Combine(Path.GetTempPath(), doc.FileName);
            // The clone gets a new creation date, while only the content, file name and connection
            // link are copied from the original.
            var toReturn = _repository.CreateNew().CreationDate(DateTime.Now).Done();
            doc.Content.StreamCopyTo(toReturn.Content);
            toReturn.FileName = doc.FileName;
            toReturn.RelatedConnectionIdentifier = doc.RelatedConnectionIdentifier;
            return toReturn;
        }
    }
}
