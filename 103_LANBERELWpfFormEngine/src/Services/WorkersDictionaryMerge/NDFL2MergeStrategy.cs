using System.Linq;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.OrgStructureInteraction.Entities;
//HLREMOVED using LANBEREL.PresentationLibrary.FormParams;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using WorkerDictionaryParams = LANBEREL.FormInfrastructure.FormParams.FormParams.WorkerDictionaryParams;

namespace LANBEREL.WpfFormEngine.Services.WorkersDictionaryMerge
{
    class NDFL2MergeStrategy : BaseFormMergeStrategy
    {
        /// <summary>
        /// Builds the personal income tax form parameters: name, birthday, citizenship, ID
        /// document, INN, registration address and foreign address. ForeignAdr_Country and
        /// ForeignAdr_ForeignAddress are added twice with the same values.
        /// </summary>
        protected override IParamsCatalog<object> ConfigureParamsCatalog(IWorkerInfo worker)
        {
            IParamsCatalog<object> catalog = new ParamsCatalog<object>();
            catalog.AddParameter(WorkerDictionaryParams.FirstName, worker.FirstName);
            catalog.AddParameter(WorkerDictionaryParams.LastName, worker.LastName);
            catalog.AddParameter(WorkerDictionaryParams.MiddleName, worker.Patronymic);
            catalog.AddParameter(WorkerDictionaryParams.Birthday, worker.Birthday);
            catalog.AddParameter(WorkerDictionaryParams.Citizenship, worker.Citizenship);
            catalog.AddParameter(WorkerDictionaryParams.ForeignAdr_ForeignAddress, worker.ForeignAdr_ForeignAddress);
            catalog.AddParameter(WorkerDictionaryParams.ForeignAdr_Country, worker.ForeignAdr_Country);

            // ТипИ Номер документа
            catalog.AddParameter(WorkerDictionaryParams.IdDoc_DocumentType, worker.IdDoc_DocumentType);

            //аналогично идет параметр с SerialNumber
            if (!worker.IdDoc_DocumentType.IsNullEmptyOrWhiteSpace() && !worker.IdDoc_DocumentType.Contains("паспорт"))
                catalog.AddParameter(WorkerDictionaryParams.IdDoc_Series,
                                     worker.IdDoc_SeriesPart1 + " " + worker.IdDoc_SeriesPart2 + " " +
                                     worker.IdDoc_SerialNumber); //Добавляется любая серия из двух, не только паспортная
            else
                catalog.AddParameter(WorkerDictionaryParams.IdDoc_Series,
                                     worker.IdDoc_SeriesPart1 + worker.IdDoc_SeriesPart2 +
                                     worker.IdDoc_SerialNumber); //Добавляется паспортная серия из скомбинированных двух
            // ИНН
            catalog.AddParameter(WorkerDictionaryParams.INN, worker.INN);

            // RegAdr
            catalog.AddParameter(WorkerDictionaryParams.RegAdr_Apartment, worker.RegAdr_Apartment);
            catalog.AddParameter(WorkerDictionaryParams.RegAdr_City, worker.RegAdr_City);
            catalog.AddParameter(WorkerDictionaryParams.RegAdr_District, worker.RegAdr_District);
            catalog.AddParameter(WorkerDictionaryParams.RegAdr_House, worker.RegAdr_House);
            catalog.AddParameter(WorkerDictionaryParams.RegAdr_Housing, worker.RegAdr_Housing);
            catalog.AddParameter(WorkerDictionaryParams.RegAdr_InhabitedLocality, worker.RegAdr_InhabitedLocality);
            catalog.AddParameter(WorkerDictionaryParams.RegAdr_Postcode, worker.RegAdr_Postcode);
            catalog.AddParameter(WorkerDictionaryParams.RegAdr_Region, worker.RegAdr_Region);
            catalog.AddParameter(WorkerDictionaryParams.RegAdr_Street, worker.RegAdr_Street);
            catalog.AddParameter(WorkerDictionaryParams.ForeignAdr_Country, worker.ForeignAdr_Country);
            catalog.AddParameter(WorkerDictionaryParams.ForeignAdr_ForeignAddress, worker.ForeignAdr_ForeignAddress);

            // Unlike the registration form, the enum value itself is stored here rather than a
            // numeric code.
            if (worker.Status != Status.Undefined && worker.Status != Status.IsDismissed)
                catalog.AddParameter(WorkerDictionaryParams.Status, worker.Status);
            return catalog;
        }
    }
}
