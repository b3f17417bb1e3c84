/*
 * Builds the opening object tree for a version 5.01 document: program version, file id, today's
 * date in Дата, a fixed КНД value, and empty ИдФайлОсн and СвПолуч objects. Документ itself is not
 * created here, so the steps that set its fields depend on Файл having created it.
 */
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_UVNPDUS_1_918_01_05_01_01;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.Services;
using System;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation
{
    public sealed class OnUvnpdusBuilder : ObjectiveDocAutoBuilder<Файл>
    {
        private IVariableResources _variableResorces;
        private string _fileId;
        private string _forFileName;

        /// <param name="variableResorces">Сервис переменных ресурсов</param>
        public OnUvnpdusBuilder(
            IAutocreationMap map,
            ISearchParamEngineService paramService,
            ITaxSettingsService settingsSvc,
            ISerializableDictionaryService dictionaryService,
            string forFileName,
            string fileId,
            IConnection activeConnection,
            ITaxRoute activeRoute,
            IVariableResources variableResorces,
            IProcurationService procurationService
           ) : base(map, paramService, settingsSvc, dictionaryService, activeConnection, activeRoute, procurationService)
        {
            this._fileId = fileId;
            this._forFileName = forFileName;
            this._variableResorces = variableResorces;
        }

        protected override Файл StatupInitialization()
        {
            // Документ is not assigned in this initializer, so the lines below dereference
            // whatever Файл's constructor put there, and a null value would throw
            // NullReferenceException.
            Файл output = new Файл()
            {
                ВерсПрог = _variableResorces.XTaxSystem,
                ВерсФорм = ФайлВерсФорм.Item501,
                ИдФайл = this._fileId
            };

            // Date goes to Дата in dd.MM.yyyy form, e.g. "05.03.2024". Unlike the 5.02 builder,
            // this version also creates an empty СвПолуч for the recipient tax office.
            output.Документ.Дата = string.Format("{0}.{1}.{2}", DateTime.Now.Day.ToString("00"), DateTime.Now.Month.ToString("00"), DateTime.Now.Year.ToString("0000"));
            // The КНД item is the same one the 5.02 builder uses; only the form version and the
            // extra СвПолуч differ.
            output.Документ.КНД = ФайлДокументКНД.Item1125045;
            output.Документ.ИдФайлОсн = new ФайлДокументИдФайлОсн();
            output.Документ.СвПолуч = new СвНОТип();

            return output;
        }
    }
}
