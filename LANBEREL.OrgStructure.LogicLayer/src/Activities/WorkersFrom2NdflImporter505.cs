/*
 * Deserializes a 2-NDFL file of schema 5.05 and creates one worker for each income recipient that
 * has a surname and first name, passing each worker to the caller's save callback. Import loops
 * over the document array with a progress line per entry and skips incomplete entries with a
 * message. It copies names, INN, mapped status, citizenship, birth date and identity document,
 * turning codes into labels through the dictionary service. Addresses are not read for this
 * version.
 */
using System;
using System.Linq;
using TORDALOR.Utility.Helpers;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Builders;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.XmlObjectRepresentations.NO_NDFL2_1_399_00_05_05_02;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;

namespace LANBEREL.OrgStructure.LogicLayer.Activities
{
    internal class WorkersFrom2NdflImporter505 : IWorkersFrom2NdflImporter
    {
        private readonly IOrgStructureDalFacade _dalFacade;
        private readonly IWorkerPartBuilder _workerPartBuilder;

        private readonly LANBEREL.DictionaryRepository.ISerializableDictionaryService _dicService;
        public WorkersFrom2NdflImporter505(IOrgStructureDalFacade dalFacade, IWorkerPartBuilder workerPartBuilder, LANBEREL.DictionaryRepository.ISerializableDictionaryService dicService)
        {
            _dalFacade = dalFacade;
            _workerPartBuilder = workerPartBuilder;

            _dicService = dicService;
        }

        /// <summary>
        /// Expects the stream at the start of the XML. Nothing catches errors per entry, so an
        /// exception while building one worker stops the import, and earlier workers have already
        /// been handed to the callback.
        /// </summary>
        public void Import(IProgressReport progress, ICompany company, System.IO.Stream fileStream, Action<IWorker> saveWorkerAction)
        {
            var version_505 = TORDALOR.Utility.Helpers.SerializationHelper.Load<Файл>(fileStream);

            // A file without documents produces no progress lines and no workers.
            if(version_505.Документ.IsNotNull())
            {
                progress.ReportProgress(String.Format("Найдено сотрудников для импорта: {0}", version_505.Документ.Length));

                for (var i = 0; i < version_505.Документ.Length; i++)
                {
                    progress.ReportProgress(String.Format("Импорт сотрудника {0} из {1}...", i + 1, version_505.Документ.Length));
                    var doc = version_505.Документ[i];
                    if (doc.ПолучДох != null)
                    {
                        if (doc.ПолучДох.ФИО != null && !String.IsNullOrEmpty(doc.ПолучДох.ФИО.Фамилия) && !String.IsNullOrEmpty(doc.ПолучДох.ФИО.Имя))
                        {
                            // Each accepted entry gets its own worker bound to the company, and
                            // saving is left to saveWorkerAction.
                            var w = _dalFacade.Repositories.WorkerRepository.CreateNew().ForCompany(company).Done();

                            // Fetched for every worker, though only the citizenship lookup uses it
                            // in this version.
                            var dicOKCM = _dicService.GetDictionaryByName("OKCM.xml");
                            w.FirstName = doc.ПолучДох.ФИО.Имя;
                            w.LastName = doc.ПолучДох.ФИО.Фамилия;
                            w.Patronymic = doc.ПолучДох.ФИО.Отчество;

                            w.INN = doc.ПолучДох.ИННФЛ;

                            //Внешний(4) и внутренний(5) совместители
                            switch (doc.ПолучДох.Статус)
                            {
                                // Status is set only for these four members, by parsing the
                                // member's XmlEnum name as an integer; a name of "6", for example,
                                // would give (Status)6. Other members keep the builder's value.
                                case ФайлДокументПолучДохСтатус.Item1:
                                case ФайлДокументПолучДохСтатус.Item2:
                                case ФайлДокументПолучДохСтатус.Item3:
                                case ФайлДокументПолучДохСтатус.Item6:
                                    w.Status = (Status)Convert.ToInt32(doc.ПолучДох.Статус.ToAttributeValue<System.Xml.Serialization.XmlEnumAttribute, String>(e => e.Name));
                                    break;
                                default:
                                    break;
                            }

                            // If no OKCM key equals the citizenship code, FirstOrDefault finds
                            // nothing and With is applied to that missing entry.
                            if (!String.IsNullOrEmpty(doc.ПолучДох.Гражд))
                                w.Citizenship = dicOKCM.EntriesCollection.FirstOrDefault(
                                    d => d.Key == doc.ПолучДох.Гражд).With(c => c.Label);
                            // Parsing uses the current culture, and unreadable text throws.
                            if (!String.IsNullOrEmpty(doc.ПолучДох.ДатаРожд))
                                w.Birthday = DateTime.Parse(doc.ПолучДох.ДатаРожд);
                            // Without a document code no identity document is created, even when a
                            // series and number are present.
                            if (doc.ПолучДох.УдЛичнФЛ != null && !String.IsNullOrEmpty(doc.ПолучДох.УдЛичнФЛ.КодУдЛичн))
                            {
                                w.IdentityDocument = _workerPartBuilder.GetIIdentityDocumentEntity();
                                var dicCode = _dicService.GetDictionaryByName("IdentyDocCode.xml");
                                w.IdentityDocument.DocumentType = dicCode.EntriesCollection.FirstOrDefault(
                                    e => e.Key == doc.ПолучДох.УдЛичнФЛ.КодУдЛичн).With(c => c.Label);
                                if (!String.IsNullOrEmpty(doc.ПолучДох.УдЛичнФЛ.СерНомДок))
                                {
                                    // Single-space split with empty parts kept. "12 34 567890"
                                    // gives SeriesPart1 "12", SeriesPart2 "34" and SerialNumber
                                    // "567890"; two parts fill only SeriesPart1 and SerialNumber.
                                    var docSeriesNo = doc.ПолучДох.УдЛичнФЛ.СерНомДок.Split(' ');
                                    switch (docSeriesNo.Length)
                                    {
                                        case 1:
                                            {
                                                w.IdentityDocument.SerialNumber = docSeriesNo[0];
                                            }
                                            break;
                                        case 2:
                                            {
                                                w.IdentityDocument.SeriesPart1 = docSeriesNo[0];
                                                w.IdentityDocument.SerialNumber = docSeriesNo[1];
                                            }
                                            break;
                                        case 3:
                                            {
                                                w.IdentityDocument.SeriesPart1 = docSeriesNo[0];
                                                w.IdentityDocument.SeriesPart2 = docSeriesNo[1];
                                                w.IdentityDocument.SerialNumber = docSeriesNo[2];
                                            }
                                            break;
                                        // Beyond three parts, everything from the third part on is
                                        // rejoined with spaces, so "A B C D" gives SerialNumber "C
                                        // D".
                                        default:
                                            {
                                                w.IdentityDocument.SeriesPart1 = docSeriesNo[0];
                                                w.IdentityDocument.SeriesPart2 = docSeriesNo[1];
                                                w.IdentityDocument.SerialNumber = String.Join(" ", 
                                                    docSeriesNo.Skip(2).ToArray());
                                            }
                                            break;
                                    }
                                }
                            }

                            // Runs once for each entry that passed both checks.
                            saveWorkerAction(w);
                        }
                        else
                        {
                            progress.ReportProgress("Не заполнены фамилия и имя, пропуск сотрудника.");
                        }
                    }
                    else
                    {
                        // An entry without the recipient block is reported and skipped, and the
                        // loop moves on.
                        progress.ReportProgress("Не заполнены сведения о получателе дохода, пропуск сотрудника.");
                    }
                }
            }
        }
    }
}
