/*
 * Builds the starting Файл for the UT_POYASNSOOB 5.01 explanatory message. The constructor keeps
 * only the new document's name, which becomes ИдФайл. StatupInitialization fills the taxpayer
 * block as a legal entity, taking INN, full name and phone from the active connection's company
 * and the KPP from the active route. It also stamps today's date.
 */
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.UT_POYASNSOOB_1_788_00_05_01_01;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.DictionaryRepository;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.Services;
using System;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation
{
    public sealed class UT_POYASNSOOB_Builder_5_01 : ObjectiveDocAutoBuilder<Файл>
    {
        /// <summary>
        /// Used as ИдФайл as passed, with no check for empty or null.
        /// </summary>
        private readonly string _newDocumentName;

        public UT_POYASNSOOB_Builder_5_01(
            IAutocreationMap map,
            ISearchParamEngineService paramService,
            ITaxSettingsService settingsSvc,
            ISerializableDictionaryService dictionaryService,
            IConnection activeConnection,
            ITaxRoute activeRoute,
            IProcurationService procurationService,
            string newDocumentName)
            : base(map, paramService, settingsSvc, dictionaryService, activeConnection, activeRoute, procurationService)
        {
            // newDocumentName comes last in the parameter list, after the values shared with the
            // base constructor.
            _newDocumentName = newDocumentName;
        }

        protected override Файл StatupInitialization()
        {
            // Reads _activeConnection.Company and _activeRoute when the document is created, so
            // both must already hold a company and a route at that point.
            return new Файл()
            {
                ИдФайл = _newDocumentName,
                Документ = new ФайлДокумент()
                {
                    СвНП = new ФайлДокументСвНП()
                    {
                        НПЮЛ = new ФайлДокументСвНПНПЮЛ()
                        {
                            ИННЮЛ = _activeConnection.Company.InnString,
                            КПП = _activeRoute.KppString,
                            НаимОрг = _activeConnection.Company.CompanyFullName
                        },
                        Тлф = _activeConnection.Company.PhoneNumber
                    },
                    ДатаДок = DateTime.Now.ToString("dd.MM.yyyy")
                }
            };
        }
    }
}
