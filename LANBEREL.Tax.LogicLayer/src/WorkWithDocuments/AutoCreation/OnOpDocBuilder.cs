/*
 * Builds the starting ON_OPDOCNO 1.912_01 document, form version 5.02. The constructor stores the
 * file id and the variable-resources service. StatupInitialization then uses them, together with
 * the current date and a fixed КНД, to create the root object; other document content is not set
 * in this class. Its setup mirrors the start of the ИУ builder in this folder.
 */
using LANBEREL.DictionaryRepository;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OPDOCNO_1_912_01_05_02_02;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.Services;
using System;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation
{
    public sealed class OnOpDocBuilder : ObjectiveDocAutoBuilder<ON_OPDOCNO_1_912_01_05_02_02>
    {
        /// <summary>
        /// Supplies XTaxSystem, which becomes ВерсПрог of the new document.
        /// </summary>
        private IVariableResources _variableResorces;
        /// <summary>
        /// Copied unchanged into ИдФайл during initialization.
        /// </summary>
        private string _fileId;
        private string _forFileName;

        /// <param name="variableResorces">Сервис переменных ресурсов</param>
        public OnOpDocBuilder(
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

        protected override ON_OPDOCNO_1_912_01_05_02_02 StatupInitialization()
        {
            // The form version is a fixed string here, not an enum value as in the registry
            // builders.
            ON_OPDOCNO_1_912_01_05_02_02 output = new ON_OPDOCNO_1_912_01_05_02_02()
            {
                ВерсПрог = _variableResorces.XTaxSystem,
                ВерсФорм = "5.02",
                ИдФайл = this._fileId
            };

            // Same hand-built dd.MM.yyyy date as the ИУ builder; for example, day 3 of month 11
            // gives "03.11." followed by the year.
            output.Документ.ДатаДок = string.Format("{0}.{1}.{2}", DateTime.Now.Day.ToString("00"), DateTime.Now.Month.ToString("00"), DateTime.Now.Year.ToString("0000"));
            // The КНД is written as a fixed string on Документ, not on the root Файл.
            output.Документ.КНД = "1165034";

            return output;
        }
    }
}
