/*
 * Deserializes a 2-NDFL file of schema 5.06, in which recipient records sit in the НДФЛ2 array
 * under a single Документ element, and creates one worker for each record with a surname and first
 * name. Each worker is bound to the given company and passed to the caller's save callback;
 * records lacking a recipient block or the name are reported and skipped. Names, INN, mapped
 * status, citizenship, birth date and identity document are copied, with codes turned into labels
 * through the dictionary service. Addresses are not read.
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
using LANBEREL.Repository.XmlObjectRepresentations.NO_NDFL2_1_399_00_05_06_01;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;

namespace LANBEREL.OrgStructure.LogicLayer.Activities
{
    internal class WorkersFrom2NdflImporter506 : IWorkersFrom2NdflImporter
    {
        private readonly IOrgStructureDalFacade _dalFacade;
        private readonly IWorkerPartBuilder _workerPartBuilder;

        private readonly LANBEREL.DictionaryRepository.ISerializableDictionaryService _dicService;

        public WorkersFrom2NdflImporter506(IOrgStructureDalFacade dalFacade, IWorkerPartBuilder workerPartBuilder, LANBEREL.DictionaryRepository.ISerializableDictionaryService dicService)
        {
            _dalFacade = dalFacade;
            _workerPartBuilder = workerPartBuilder;

            _dicService = dicService;
        }

        /// <summary>
        /// The stream must be at the start of the XML. Workers are handed over one at a time, so an
        /// exception on one record leaves earlier workers already passed to the callback and later
        /// records unprocessed.
        /// </summary>
        public void Import(IProgressReport progress, ICompany company, System.IO.Stream fileStream, Action<IWorker> saveWorkerAction)
        {
            var version_506 = TORDALOR.Utility.Helpers.SerializationHelper.Load<Файл>(fileStream);

            // Without a Документ element the method returns with no messages; otherwise its НДФЛ2
            // array supplies both the count and the records.
            if(version_506.Документ.IsNotNull())
            {
                // Counts every record, including any that are skipped below.
                progress.ReportProgress(String.Format("Найдено сотрудников для импорта: {0}", version_506.Документ.НДФЛ2.Length));

                for (var i = 0; i < version_506.Документ.НДФЛ2.Length; i++)
                {
                    progress.ReportProgress(String.Format("Импорт сотрудника {0} из {1}...", i + 1, version_506.Документ.НДФЛ2.Length));
                    var docNDFL2 = version_506.Документ.НДФЛ2[i];
                    if (docNDFL2.ПолучДох != null)
                    {
                        if (docNDFL2.ПолучДох.ФИО != null && !String.IsNullOrEmpty(docNDFL2.ПолучДох.ФИО.Фамилия) && !String.IsNullOrEmpty(docNDFL2.ПолучДох.ФИО.Имя))
                        {
                            // A separate worker is created for each accepted record and bound to
                            // the company; this method only builds it and never saves it.
                            var w = _dalFacade.Repositories.WorkerRepository.CreateNew().ForCompany(company).Done();

                            // Looked up once per worker, and here used only for citizenship.
                            var dicOKCM = _dicService.GetDictionaryByName("OKCM.xml");
                            w.FirstName = docNDFL2.ПолучДох.ФИО.Имя;
                            w.LastName = docNDFL2.ПолучДох.ФИО.Фамилия;
                            w.Patronymic = docNDFL2.ПолучДох.ФИО.Отчество;

                            w.INN = docNDFL2.ПолучДох.ИННФЛ;

                            //Внешний(4) и внутренний(5) совместители
                            switch (docNDFL2.ПолучДох.Статус)
                            {
                                // These four members are the only ones that set Status: the
                                // member's XmlEnum name is parsed as an integer and cast, so a
                                // name of "1" would give (Status)1. Any other member leaves Status
                                // untouched.
                                case ФайлДокументНДФЛ2ПолучДохСтатус.Item1:
                                case ФайлДокументНДФЛ2ПолучДохСтатус.Item2:
                                case ФайлДокументНДФЛ2ПолучДохСтатус.Item3:
                                case ФайлДокументНДФЛ2ПолучДохСтатус.Item6:
                                    w.Status = (Status)Convert.ToInt32(docNDFL2.ПолучДох.Статус.ToAttributeValue<System.Xml.Serialization.XmlEnumAttribute, String>(e => e.Name));
                                    break;
                                default:
                                    break;
                            }

                            // An unknown citizenship code matches no key, and the label is then
                            // read through With from the absent entry.
                            if (!String.IsNullOrEmpty(docNDFL2.ПолучДох.Гражд))
                                w.Citizenship = dicOKCM.EntriesCollection.FirstOrDefault(
                                    d => d.Key == docNDFL2.ПолучДох.Гражд).With(c => c.Label);
                            // Culture-dependent parse that throws on unreadable text and ends the
                            // import.
                            if (!String.IsNullOrEmpty(docNDFL2.ПолучДох.ДатаРожд))
                                w.Birthday = DateTime.Parse(docNDFL2.ПолучДох.ДатаРожд);
                            // A document code is required before an identity document is created;
                            // a series and number alone are dropped.
                            if (docNDFL2.ПолучДох.УдЛичнФЛ != null && !String.IsNullOrEmpty(docNDFL2.ПолучДох.УдЛичнФЛ.КодУдЛичн))
                            {
                                w.IdentityDocument = _workerPartBuilder.GetIIdentityDocumentEntity();
                                var dicCode = _dicService.GetDictionaryByName("IdentyDocCode.xml");
                                w.IdentityDocument.DocumentType = dicCode.EntriesCollection.FirstOrDefault(
                                    e => e.Key == docNDFL2.ПолучДох.УдЛичнФЛ.КодУдЛичн).With(c => c.Label);
                                if (!String.IsNullOrEmpty(docNDFL2.ПолучДох.УдЛичнФЛ.СерНомДок))
                                {
                                    // Empty parts survive the single-space split. "45 07 123456"
                                    // fills SeriesPart1 "45", SeriesPart2 "07" and SerialNumber
                                    // "123456"; one part fills only SerialNumber.
                                    var docSeriesNo = docNDFL2.ПолучДох.УдЛичнФЛ.СерНомДок.Split(' ');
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
                                        // With four or more parts the first two go to the series
                                        // and the remainder is joined with spaces, so "AB 12 34
                                        // 567" gives SerialNumber "34 567".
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

                            // Invoked once per record that passed both checks, in array order.
                            saveWorkerAction(w);
                        }
                        else
                        {
                            progress.ReportProgress("Не заполнены фамилия и имя, пропуск сотрудника.");
                        }
                    }
                    else
                    {
                        // A record without the recipient block is reported and skipped, and the
                        // loop continues.
                        progress.ReportProgress("Не заполнены сведения о получателе дохода, пропуск сотрудника.");
                    }
                }
            }
        }
    }
}
