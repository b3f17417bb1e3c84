/*
 * Builds the object form of an ИУ document about file processing, format 1.852_01.
 * StatupInitialization creates the Файл with program version, file id, today's date and an empty
 * attachment block. The fluent Set methods then fill the taxpayer, address, tax office, signer and
 * sender parts of _document, and each one returns the builder. SetAbonentKpp replaces the whole
 * СвНП block, so it has to run before SetAddress and SetNp, which write into that block; otherwise
 * their values are thrown away or have no target.
 */
using System;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.IU_OBRNP_1_852_01_05_03_01;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation
{
    /// <summary>
    /// Объектный билдер для создания документов ИУ об обработке файлов формата 1.852_01
    /// </summary>
    public sealed class IuObDocBuilder : ObjectiveDocAutoBuilder<Файл>, IObrDocAutoBuilder, IInitializedDocBuilder
    {
        /// <summary>
        /// Source of the program version written into ВерсПрог when the document is first created.
        /// </summary>
        private IVariableResources _variableResorces;
        /// <summary>
        /// Becomes ИдФайл of the new document; it is stored as given and never checked or
        /// reformatted.
        /// </summary>
        private string _fileId;
        private string _forFileName;

        /// <param name="variableResorces">Сервис переменных ресурсов</param>
        public IuObDocBuilder(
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

        /// <summary>
        /// Treats Документ as already present on a new Файл and fills only its date and the
        /// ОбращИнф/Прил chain, which the later Set methods depend on.
        /// </summary>
        protected override Файл StatupInitialization()
        {
            Файл output = new Файл()
            {
                ВерсПрог = _variableResorces.XTaxSystem,
                ИдФайл = this._fileId
            };

            // Pads each part by hand to dd.MM.yyyy; for example, day 7 of month 9 gives "07.09."
            // followed by the four-digit year.
            output.Документ.ДатаДок = string.Format("{0}.{1}.{2}", DateTime.Now.Day.ToString("00"), DateTime.Now.Month.ToString("00"), DateTime.Now.Year.ToString("0000"));
            output.Документ.ОбращИнф = new ФайлДокументОбращИнф();
            output.Документ.ОбращИнф.Прил = new ФайлДокументОбращИнфПрил();
            // The attachment count is stored as text, and it starts at zero.
            output.Документ.ОбращИнф.Прил.КолФайл = "0";

            return output;
        }

        /// <summary>
        /// A null address leaves СвНП.АдрРФ untouched; a non-null one replaces any earlier address
        /// in full.
        /// </summary>
        public IObrDocAutoBuilder SetAddress(IAddress address)
        {
            if (address.IsNotNull())
            {
                // СвНП must already exist, which SetAbonentKpp guarantees; calling SetAbonentKpp
                // later would drop this address.
                this._document.Документ.СвНП.АдрРФ = new АдрРФТип();
                // Any missing address part is written as an empty string rather than null, and the
                // same applies to each line below.
                this._document.Документ.СвНП.АдрРФ.Город = address.City ?? "";
                this._document.Документ.СвНП.АдрРФ.Дом = address.House ?? "";
                this._document.Документ.СвНП.АдрРФ.Индекс = address.Postcode ?? "";
                this._document.Документ.СвНП.АдрРФ.Кварт = address.Office ?? "";
                this._document.Документ.СвНП.АдрРФ.КодРегион = address.RegionCode ?? "";
                this._document.Документ.СвНП.АдрРФ.Корпус = address.Housing ?? "";
                this._document.Документ.СвНП.АдрРФ.НаселПункт = address.Locality ?? "";
                this._document.Документ.СвНП.АдрРФ.Район = address.Region ?? "";
                this._document.Документ.СвНП.АдрРФ.Улица = address.Street ?? "";
            }

            return this;
        }

        /// <summary>
        /// Устанавливает КПП абонента. Можно указать пустую строку, если мы имеем дело с налогоплательщиком ИП
        /// </summary>
        public IObrDocAutoBuilder SetAbonentKpp(string kppString)
        {
            // Starts a fresh СвНП on every call, discarding any address or name already set on it.
            this._document.Документ.СвНП = new ФайлДокументСвНП();

            if (!String.IsNullOrEmpty(kppString))
            {
                // A non-empty KPP marks the taxpayer as a legal entity; SetNp can only fill this
                // variant.
                this._document.Документ.СвНП.Item = new СвЮЛ();
                (this._document.Документ.СвНП.Item as СвЮЛ).КПП = kppString;
            }
            else
            {
                // An empty or null KPP selects the individual variant, and that variant gets no
                // further data in this class.
                this._document.Документ.СвНП.Item = new СвФЛ();
            }

            return this;
        }

        /// <summary>
        /// A null route leaves the tax office code as it was; ОбращИнф always exists because
        /// StatupInitialization created it.
        /// </summary>
        public IObrDocAutoBuilder SetRelayTaxCode(string route)
        {
            if (route.IsNotNull())
            {
                this._document.Документ.ОбращИнф.ИФНС = route;
            }

            return this;
        }

        /// <summary>
        /// Creates Подписант and ФИО only when they are missing, so repeated calls overwrite the
        /// same objects instead of adding new signers.
        /// </summary>
        public IObrDocAutoBuilder SetSigner(string firstName, string sername, string thirdtName, string post, ФайлДокументПодписантПрПодп signRight)
        {
            if (this._document.Документ.Подписант.IsNull())
            {
                this._document.Документ.Подписант = new ФайлДокументПодписант();
            }

            if (this._document.Документ.Подписант.ФИО.IsNull())
            {
                this._document.Документ.Подписант.ФИО = new ФИОТип();
            }

            // Null name parts and post become empty strings, while signRight is stored exactly as
            // passed.
            this._document.Документ.Подписант.ФИО.Имя = firstName ?? "";
            this._document.Документ.Подписант.ФИО.Фамилия = sername ?? "";
            this._document.Документ.Подписант.ФИО.Отчество = thirdtName ?? "";
            this._document.Документ.Подписант.Должн = post ?? "";
            this._document.Документ.Подписант.ПрПодп = signRight;

            return this;
        }

        /// <summary>
        /// Устанавливает ИНН и наименование абонента
        /// </summary>
        public IObrDocAutoBuilder SetNp(string inn, string name)
        {
            (this._document.Документ.СвНП.Item as СвЮЛ).ИННЮЛ = inn;
            (this._document.Документ.СвНП.Item as СвЮЛ).НаимОрг = name;

            // Expects СвНП.Item to already be the СвЮЛ made by SetAbonentKpp for a non-empty KPP.
            return this;
        }

        /// <summary>
        /// Устанавливает ИНН, КПП и наименование отправителя документа (юр. лица)
        /// </summary>
        public IObrDocAutoBuilder SetOrgSender(string inn, string kpp, string name)
        {
            // Replaces any earlier sender, so the last call to SetOrgSender or SetIPSender decides
            // the sender kind.
            this._document.Документ.СвОтпр = new ФайлДокументСвОтпр()
            {
                Item = new СвЮЛ()
                {
                    ИННЮЛ = inn,
                    КПП = kpp,
                    НаимОрг = name
                }
            };

            return this;
        }

        /// <summary>
        /// Устанавливает ИНН и ФИО отправителя документа (физ. лица)
        /// </summary>
        public IObrDocAutoBuilder SetIPSender(string inn, IBaseFioEntity fio)
        {
            // Reads fio directly, so a non-null fio is required; its name parts are copied without
            // null substitution, unlike SetSigner.
            this._document.Документ.СвОтпр = new ФайлДокументСвОтпр()
            {
                Item = new СвФЛ()
                {
                    ИННФЛ = inn,
                    ФИО = new ФИОТип()
                    {
                        Имя = fio.Имя,
                        Отчество = fio.Отчество,
                        Фамилия = fio.Фамилия
                    }
                }
            };

            return this;
        }
    }
}
