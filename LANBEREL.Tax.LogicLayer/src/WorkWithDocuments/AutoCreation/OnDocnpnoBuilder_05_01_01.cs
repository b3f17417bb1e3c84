/*
 * Builds the opening object tree for a version 5.01 document: program version, form version, file
 * id, today's date and a fixed КНД, then an empty ДокПредстНО item, a recipient block keyed by the
 * route's tax code, and a sender block. The sender comes from parsed power-of-attorney content
 * when the procuration service returns any bytes, and otherwise from the connection's company and
 * the route's KPP.
 */
using System;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01;
using LANBEREL.DictionaryRepository;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Repository;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Repository.Misc;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation
{
    public sealed class OnDocnpnoBuilder_05_01_01 : ObjectiveDocAutoBuilder<Файл>
    {
        /// <summary>
        /// Constructor arguments are kept in fields because StatupInitialization reads the variable
        /// resources, file id, route, dictionary, procuration service and connection; the base
        /// constructor receives the same services.
        /// </summary>
        private IVariableResources _variableResorces;
        private string _fileId;
        private string _forFileName;
        private ITaxRoute _route;
        private ISerializableDictionaryService _dictionaryService;
        private IProcurationService _procurationService;
        private ISearchParamEngineService _paramService;
        private IConnection _connection;

        /// <param name="variableResorces">Сервис переменных ресурсов</param>
        public OnDocnpnoBuilder_05_01_01(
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
            this._route = activeRoute;
            this._dictionaryService = dictionaryService;
            this._paramService = paramService;
            this._procurationService = procurationService;
            this._connection = activeConnection;
        }

        /// <summary>
        /// Fills the recipient from the route and the sender from either the power-of-attorney
        /// representative or the connection's own company.
        /// </summary>
        protected override Файл StatupInitialization()
        {
            Файл output = new Файл();

            output.ВерсПрог = _variableResorces.XTaxSystem;
            output.ВерсФорм = ФайлВерсФорм.Item501;
            // ИдФайл is copied unchanged from the constructor's fileId, and a null or empty value
            // is not checked here.
            output.ИдФайл = this._fileId;
            output.Документ = new ФайлДокумент();

            // Each part is read from DateTime.Now in local time and zero-padded by the "00" and
            // "0000" formats, so day 7 and month 4 become "07" and "04".
            output.Документ.ДатаДок = string.Format("{0}.{1}.{2}", DateTime.Now.Day.ToString("00"), DateTime.Now.Month.ToString("00"), DateTime.Now.Year.ToString("0000"));
            output.Документ.КНД = ФайлДокументКНД.Item1184002;

            // A new ФайлДокумент may already carry an Item; only a missing one is replaced, and
            // the cast that follows requires it to be ФайлДокументДокПредстНО.
            if (output.Документ.Item.IsNull())
            {
                output.Документ.Item = new ФайлДокументДокПредстНО();
            }

            // The explicit cast throws InvalidCastException if Item holds any other type.
            var docInfo = (ФайлДокументДокПредстНО)output.Документ.Item;

            string orgName = null;

            // The code is written to КодНО as is, so a null or empty route code produces a
            // recipient with an empty code and a null name.
            string routeTaxCode = _route.TaxCode;
            // With no route tax code the recipient name stays null. A code missing from SONO.xml
            // gives an empty name instead.
            if (!routeTaxCode.IsNullEmpty())
            {
                // Keys are compared by exact string equality, and with duplicate keys the first
                // entry in EntriesCollection wins.
                orgName = this._dictionaryService.GetDictionaryByName("SONO.xml")
                    .EntriesCollection
                    .FirstOrDefault(e => e.Key == routeTaxCode)?.Label
                    ?? string.Empty;
            }

            output.Документ.СвПолДок = new ОтпрПолТип
            {
                Item = new ОтпрПолТипОтпрНО
                {
                    КодНО = routeTaxCode,

                    НаимНО = orgName
                }
            };


            // The company is read before the branch but is used only when there is no
            // power-of-attorney content.
            ICompany currentCompany = this._connection.Company;

            // IsNullEmpty treats both a null array and a zero-length array as no power of
            // attorney.
            byte[] procurationFileContent = this._procurationService.GetProcurationContent(this._connection, this._route);

            // Power-of-attorney content, when present, makes the representative the sender instead
            // of the company itself.
            if (!procurationFileContent.IsNullEmpty())
            {
                Representative representative = Representative.GetRepresentative(procurationFileContent);

                // IsIndividual picks the shape of the sender: СвФЛТип with INN and a split name
                // for a person, or СвЮЛТип with INN, KPP and name for an organisation.
                if (representative.IsIndividual)
                {
                    // FioEntity is built from the single Fio value and supplies the first name,
                    // surname and patronymic separately for ФИОТип.
                    IBaseFioEntity fio = new FioEntity(representative.Fio);

                    output.Документ.СвОтпрДок = new ОтпрПолТип
                    {
                        Item = new СвФЛТип
                        {
                            ИННФЛ = representative.Inn,

                            ФИО = new ФИОТип
                            {
                                Имя = fio.Имя,

                                Фамилия = fio.Фамилия,

                                Отчество = fio.Отчество
                            }
                        }
                    };
                }
                else
                {
                    // All three organisation fields come from the power of attorney, not from the
                    // route or the company.
                    output.Документ.СвОтпрДок = new ОтпрПолТип
                    {
                        Item = new СвЮЛТип
                        {
                            ИННЮЛ = representative.Inn,

                            КПП = representative.Kpp,

                            НаимОрг = representative.Name
                        }
                    };
                }
            }
            else
            {
                // InnString must be non-null, because its Length is read directly.
                string currentEntityInn = currentCompany.InnString;

                // An INN longer than 10 characters is handled as an individual (12 digits) and
                // gets a name; a 10-digit INN is treated as an organisation and takes its KPP from
                // the route.
                if (currentEntityInn.Length > 10)
                {
                    // Example: a 12-character INN gives Length 12 > 10, so this branch fills ИННФЛ
                    // and the person's name fields from the company record.
                    output.Документ.СвОтпрДок = new ОтпрПолТип
                    {
                        Item = new СвФЛТип
                        {
                            ИННФЛ = currentEntityInn,

                            ФИО = new ФИОТип
                            {
                                Имя = currentCompany.FirstName,

                                Фамилия = currentCompany.LastName,

                                Отчество = currentCompany.MiddleName
                            }
                        }
                    };
                }
                else
                {
                    // Example: a 10-character INN fails the length test and reaches this branch,
                    // and the KPP comes from the route, not from the company.
                    output.Документ.СвОтпрДок = new ОтпрПолТип
                    {
                        Item = new СвЮЛТип
                        {
                            ИННЮЛ = currentEntityInn,

                            КПП = this._route.KppString,

                            НаимОрг = currentCompany.CompanyFullName
                        }
                    };
                }
            }

            

            return output;
        }
    }
}
