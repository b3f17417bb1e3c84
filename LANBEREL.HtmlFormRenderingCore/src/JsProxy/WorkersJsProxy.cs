/*
 * Answers worker queries from page scripts with JSON arrays. GetAllWorkers fetches short records
 * for an INN, then full records for their identifiers, and sorts them by last name, first name and
 * patronymic. GetSelectedWorkers takes the short records stored under dictionaryWorkers in the
 * shared parameter catalog and fetches their full records without sorting; when that parameter is
 * absent, it returns an empty array. Both methods feed the same mapper, which flattens each full
 * record into one JSON object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.OrgStructureInteraction;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    internal class WorkersJsProxy : IWorkersJsProxy
    {
        private IWorkersDictionary _workersDictionary;
        private IParamsCatalog<object> _paramsCatalog;

        public WorkersJsProxy(
            IWorkersDictionary workersDictionary,
            IParamsCatalog<object> paramsCatalog)
        {
            _workersDictionary = workersDictionary;
            _paramsCatalog = paramsCatalog;
        }

        public string GetAllWorkers(string inn)
        {
            // The short list only supplies identifiers; the full details come from the second
            // query.
            var shortWorkersInfo = _workersDictionary.GetWorkersShortInfo(inn);

            var fullWorkersInfo = _workersDictionary.GetWorkersInfo(new WorkersDictionaryQueryParam
            {
                WorkerIdentifiers = shortWorkersInfo.Select(w => w.Identifier).ToList()
            });

            // A multi-key sort using the default, culture-sensitive string comparer. Workers with
            // equal last names are ordered by first name, then by patronymic. The sort is deferred
            // and runs when GetWorkersJson enumerates it.
            var sortedWorkersInfo = fullWorkersInfo.OrderBy(w => w.LastName)
                .ThenBy(w => w.FirstName)
                .ThenBy(w => w.Patronymic);

            return GetWorkersJson(sortedWorkersInfo);
        }


        public string GetSelectedWorkers()
        {
            if (_paramsCatalog.Contains(FormParams.Shared.dictionaryWorkers))
            {
                // The stored value must be an IEnumerable<IShortWorkerInfo>; any other non-null
                // type makes this cast throw InvalidCastException.
                var selectedWorkersInfo = (IEnumerable<IShortWorkerInfo>) _paramsCatalog.GetParameter(FormParams.Shared.dictionaryWorkers);

                var workersInfo = _workersDictionary.GetWorkersInfo(new WorkersDictionaryQueryParam
                {
                    WorkerIdentifiers = selectedWorkersInfo.Select(w => w.Identifier).ToList()
                });

                // The order is whatever GetWorkersInfo returns; unlike GetAllWorkers, no sorting
                // is applied here.
                return GetWorkersJson(workersInfo);
            }
            else
            {
                // Serializing an empty object array gives "[]", the same shape as a result with no
                // workers.
                return JsonConvert.SerializeObject(new object[0]);
            }
        }

        /// <summary>
        /// Maps each worker to a WorkerInfo and serializes the materialized list with Json.NET.
        /// </summary>
        private string GetWorkersJson(IEnumerable<IWorkerInfo> companyWorkers)
        {
            // secondname carries LastName and middlename carries Patronymic. Birthday, document
            // date and termination date become dd.MM.yyyy strings, such as "05.03.1990", or null
            // when absent. documentType falls back to an empty string. series joins the two series
            // parts with a space, so two nulls give " ". status and gender are sent as integer
            // enum values.
            return JsonConvert.SerializeObject(
                companyWorkers.Select(w => new WorkerInfo
                {
                    firstname = w.FirstName,
                    middlename = w.Patronymic,
                    secondname = w.LastName,
                    inn = w.INN,
                    snils = w.SNILS,
                    status = (int) w.Status,
                    birthday = w.Birthday?.ToString("dd.MM.yyyy"),
                    citizenship = w.CitizenshipCode,
                    personalPhoneNumber = w.PersonalPhoneNumber,
                    documentType = w.IdDoc_DocumentTypeCode ?? "",
                    series = w.IdDoc_SeriesPart1 + " " + w.IdDoc_SeriesPart2,
                    serialNumber = w.IdDoc_SerialNumber,
                    dateDoc = w.IdDoc_ReceiptDate?.ToString("dd.MM.yyyy"),
                    agencyCode = w.IdDoc_GivenOutCode,
                    agencyDepartmentName = w.IdDoc_GivenOutDepartmentName,
                    postcode = w.RealAdr_Postcode,
                    region = w.RealAdr_Region,
                    district = w.RealAdr_District,
                    city = w.RealAdr_City,
                    inhabitedLocality = w.RealAdr_InhabitedLocality,
                    street = w.RealAdr_Street,
                    house = w.RealAdr_House,
                    housing = w.RealAdr_Housing,
                    apartment = w.RealAdr_Apartment,
                    adrGUID = w.RealAdr_GUID,
                    gender = (int)w.Gender,
                    BP_City = w.BP_City,
                    BP_District = w.BP_District,
                    BP_Region = w.BP_Region,
                    BP_Country = w.BP_Country,
                    RegAdr_Apartment = w.RegAdr_Apartment,
                    RegAdr_City = w.RegAdr_City,
                    RegAdr_Country = w.RegAdr_Country,
                    RegAdr_District = w.RegAdr_District,
                    RegAdr_House = w.RegAdr_House,
                    RegAdr_Housing = w.RegAdr_Housing,
                    RegAdr_InhabitedLocality = w.RegAdr_InhabitedLocality,
                    RegAdr_Postcode = w.RegAdr_Postcode,
                    RegAdr_Region = w.RegAdr_Region,
                    RegAdr_Street = w.RegAdr_Street,
                    RegAdr_GUID = w.RegAdr_GUID,
                    post = w.PostTitle,
                    terminationDate = w.TerminationDate?.ToString("dd.MM.yyyy")
                }).ToList());
        }
    }
}
