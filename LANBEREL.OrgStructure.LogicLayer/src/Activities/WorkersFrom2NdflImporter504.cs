/*
 * Deserializes a 2-NDFL file of schema 5.04 and turns each income recipient with a surname and
 * first name into a new worker for the given company, handing every worker to the caller's save
 * callback. Import walks the document array in order, reports progress for each entry, and skips
 * incomplete entries with a message. It copies names, INN, status, citizenship, birthday, identity
 * document, foreign address and Russian registration address, and uses dictionaries from the
 * dictionary service to turn codes into labels. Saving happens only inside the callback.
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
using LANBEREL.Repository.XmlObjectRepresentations.NO_NDFL2_1_399_00_05_04_02;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;

namespace LANBEREL.OrgStructure.LogicLayer.Activities
{
    internal class WorkersFrom2NdflImporter504 : IWorkersFrom2NdflImporter
    {
        private readonly IOrgStructureDalFacade _dalFacade;
        private readonly IWorkerPartBuilder _workerPartBuilder;
        
        private readonly LANBEREL.DictionaryRepository.ISerializableDictionaryService _dicService;

        public WorkersFrom2NdflImporter504(IOrgStructureDalFacade dalFacade, IWorkerPartBuilder workerPartBuilder, LANBEREL.DictionaryRepository.ISerializableDictionaryService dicService)
        {
            _dalFacade = dalFacade;
            _workerPartBuilder = workerPartBuilder;
            _dicService = dicService;
        }

        /// <summary>
        /// Expects the stream at the start of the XML, and the activity rewinds it before the call.
        /// An exception at any step ends the loop: workers already passed to the callback stay
        /// passed, and later entries are not processed.
        /// </summary>
        public void Import(IProgressReport progress, ICompany company, System.IO.Stream fileStream, Action<IWorker> saveWorkerAction)
        {
            var version_504 = TORDALOR.Utility.Helpers.SerializationHelper.Load<Файл>(fileStream);

            // With no document array the method returns silently, reporting no count and creating
            // no worker.
            if(version_504.Документ.IsNotNull())
            {
                // This count includes entries that are skipped below, so it can exceed the number
                // of workers handed over.
                progress.ReportProgress(String.Format("Найдено сотрудников для импорта: {0}", version_504.Документ.Length));

                for (var i = 0; i < version_504.Документ.Length; i++)
                {
                    progress.ReportProgress(String.Format("Импорт сотрудника {0} из {1}...", i + 1, version_504.Документ.Length));
                    var doc = version_504.Документ[i];
                    if (doc.ПолучДох != null)
                    {
                        // Surname and first name must both be non-empty, while the patronymic is
                        // copied even when empty or null.
                        if (doc.ПолучДох.ФИО != null && !String.IsNullOrEmpty(doc.ПолучДох.ФИО.Фамилия) && !String.IsNullOrEmpty(doc.ПолучДох.ФИО.Имя))
                        {
                            // The worker comes from the repository's builder and is bound to the
                            // company; this method never saves it directly.
                            var w = _dalFacade.Repositories.WorkerRepository.CreateNew().ForCompany(company).Done();

                            // Fetched once per worker and used for three lookups: citizenship, the
                            // foreign-address country and the registration country.
                            var dicOKCM = _dicService.GetDictionaryByName("OKCM.xml");
                            w.FirstName = doc.ПолучДох.ФИО.Имя;
                            w.LastName = doc.ПолучДох.ФИО.Фамилия;
                            w.Patronymic = doc.ПолучДох.ФИО.Отчество;

                            w.INN = doc.ПолучДох.ИННФЛ;

                            //Внешний(4) и внутренний(5) совместители
                            switch (doc.ПолучДох.Статус)
                            {
                                // Only these four status members set Status. The member's XmlEnum
                                // name is parsed as an integer and cast, so a name of "3" would
                                // give (Status)3. Any other member leaves the value the builder
                                // set.
                                case ФайлДокументПолучДохСтатус.Item1:
                                case ФайлДокументПолучДохСтатус.Item2:
                                case ФайлДокументПолучДохСтатус.Item3:
                                case ФайлДокументПолучДохСтатус.Item6:
                                    w.Status = (Status)Convert.ToInt32(doc.ПолучДох.Статус.ToAttributeValue<System.Xml.Serialization.XmlEnumAttribute, String>(e => e.Name));
                                    break;
                                default:
                                    break;
                            }

                            // The citizenship code is matched against dictionary keys. An unknown
                            // code finds no entry, and With is then applied to that null result.
                            if (!String.IsNullOrEmpty(doc.ПолучДох.Гражд))
                                w.Citizenship = dicOKCM.EntriesCollection.FirstOrDefault(
                                    d => d.Key == doc.ПолучДох.Гражд).With(c => c.Label);
                            // DateTime.Parse follows the current culture and throws on text it
                            // cannot read, which stops the whole import.
                            if (!String.IsNullOrEmpty(doc.ПолучДох.ДатаРожд))
                                w.Birthday = DateTime.Parse(doc.ПолучДох.ДатаРожд);
                            // An identity document is created only when a document code is
                            // present; a series and number without a code are ignored.
                            if (doc.ПолучДох.УдЛичнФЛ != null && !String.IsNullOrEmpty(doc.ПолучДох.УдЛичнФЛ.КодУдЛичн))
                            {
                                w.IdentityDocument = _workerPartBuilder.GetIIdentityDocumentEntity();
                                var dicCode = _dicService.GetDictionaryByName("IdentyDocCode.xml");
                                w.IdentityDocument.DocumentType = dicCode.EntriesCollection.FirstOrDefault(
                                    e => e.Key == doc.ПолучДох.УдЛичнФЛ.КодУдЛичн).With(c => c.Label);
                                if (!String.IsNullOrEmpty(doc.ПолучДох.УдЛичнФЛ.СерНомДок))
                                {
                                    // Splitting on single spaces keeps empty parts, so two
                                    // adjacent spaces produce an empty element. Example: "45 07
                                    // 123456" has three parts and fills SeriesPart1 "45",
                                    // SeriesPart2 "07" and SerialNumber "123456"; "123456" alone
                                    // goes only to SerialNumber.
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
                                        // With four or more parts, the first two fill the series
                                        // parts and the rest are rejoined with spaces, so "AB 12
                                        // 34 567" gives SerialNumber "34 567".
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
                            // A foreign address is built only when a country code is present; its
                            // free text is copied and its country label comes from OKCM.
                            if (doc.ПолучДох.АдрИНО != null && !String.IsNullOrEmpty(doc.ПолучДох.АдрИНО.КодСтр))
                            {
                                w.ForeignAddress = _workerPartBuilder.GetAddressEntity(AddressType.Foreign);
                                w.ForeignAddress.ForeignAddress = doc.ПолучДох.АдрИНО.АдрТекст;
                                w.ForeignAddress.Country = dicOKCM.EntriesCollection.FirstOrDefault(
                                    d => d.Key == doc.ПолучДох.АдрИНО.КодСтр).With(c => c.Label);
                            }
                            // The country label is looked up under the fixed OKCM key "643" rather
                            // than read from the file, and the other parts are copied field by
                            // field.
                            if (doc.ПолучДох.АдрМЖРФ != null)
                            {
                                w.RegistrationAddress = _workerPartBuilder.GetAddressEntity(AddressType.RU);
                                w.RegistrationAddress.Country = dicOKCM.EntriesCollection.FirstOrDefault(
                                    d => d.Key == "643").With(c => c.Label);
                                w.RegistrationAddress.Postcode = doc.ПолучДох.АдрМЖРФ.Индекс;
                                w.RegistrationAddress.Region = doc.ПолучДох.АдрМЖРФ.КодРегион;
                                w.RegistrationAddress.District = doc.ПолучДох.АдрМЖРФ.Район;
                                w.RegistrationAddress.City = doc.ПолучДох.АдрМЖРФ.Город;
                                w.RegistrationAddress.InhabitedLocality = doc.ПолучДох.АдрМЖРФ.НаселПункт;
                                w.RegistrationAddress.Street = doc.ПолучДох.АдрМЖРФ.Улица;
                                w.RegistrationAddress.House = doc.ПолучДох.АдрМЖРФ.Дом;
                                w.RegistrationAddress.Housing = doc.ПолучДох.АдрМЖРФ.Корпус;
                                w.RegistrationAddress.Apartment = doc.ПолучДох.АдрМЖРФ.Кварт;
                            }

                            // Called once for each entry that passed both checks, in document
                            // order.
                            saveWorkerAction(w);
                        }
                        else
                        {
                            progress.ReportProgress("Не заполнены фамилия и имя, пропуск сотрудника.");
                        }
                    }
                    else
                    {
                        // An entry with no recipient block is reported and skipped, and the loop
                        // continues.
                        progress.ReportProgress("Не заполнены сведения о получателе дохода, пропуск сотрудника.");
                    }
                }
            }
        }
    }
}
