/*
 * Turns a PFR reporting document, given as a file path or as a stream with its file name, into
 * parsing data by constructing a DocumentValidator and passing it the registration-number searcher
 * factory this service was built with. The same factory instance is stored once and shared by
 * every Parse call. The Validate override checks the document's file name against a naming class
 * chosen by its document type. It returns normally when the name matches and otherwise throws
 * DocumentValidatorException with a Russian message that describes the expected pattern.
 */
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.FormInfrastructure.Parsing
{
    using System.IO;

    using LANBEREL.Pfr.Repository;
    using LANBEREL.Utility.Extensions.EnumExtensions;
    using LANBEREL.Utility.Extensions;

    /// <summary>
    /// Сервис разбора пакетов с PFR-отчётностью.
    /// </summary>
    public class DocumentParsingService : AbstractDocParsingService
    {
        /// <summary>
        /// The factory is passed on to every DocumentValidator so the registration-number lookup
        /// can depend on the document type.
        /// </summary>
        public DocumentParsingService(IRegNumberSearcherFactory regNumberSearcherFactory)
        {
            // Stored as given and never replaced, so each DocumentValidator this instance creates
            // gets the same factory object.
            _regNumberSearcherFactory = regNumberSearcherFactory;
        }

        /// <summary>
        /// Readonly and assigned only in the constructor, so both Parse overloads always hand the
        /// validator the same factory.
        /// </summary>
        private readonly IRegNumberSearcherFactory _regNumberSearcherFactory;

        /// <summary>
        /// Validate has no return value or side effect beyond throwing, so a caller learns that a
        /// name is valid only because no exception is raised. Every branch builds a fresh naming
        /// object from the file name and reads one boolean property from it.
        /// </summary>
        protected override void Validate(IPFRDocParsingData parsedData)
        {
            // Each document type checks its file name against its own pattern; any type not listed
            // falls back to the generic PFRFileName check.
            switch (parsedData.Type)
            {
                // The RV-3 object is built inline and checked in one expression, with no local
                // variable, because nothing else is read from it.
                case PFRDocumentType.RV_3:
                    // RV-3 uses its own message because its name starts with the office code
                    // rather than the registration number.
                    if (!new RV3_FileName(parsedData.FileName).IsValid)
                        throw new DocumentValidatorException("Имя файла {0} не соответствует формату ПФР_[код ТО ПФР]_РВ-3_[дата формирования]_[GUID].xml."
                            .SetParams(parsedData.FileName));

                    break;
                // From here on, many types share szvErrorTemplate and differ only in {1}. For
                // SZV_M, {0} receives the file name and {1} receives whatever ToDescription
                // returns for SZV_M, so one constant serves many forms.
                case PFRDocumentType.SZV_M:
                    {
                        // Only IsValid is read. The parsed parts of the name are not kept or
                        // returned from Validate.
                        var szvMfn = new SZV_M_FileName(parsedData.FileName);
                        if (!szvMfn.IsValid)
                            throw new DocumentValidatorException(szvErrorTemplate.SetParams(parsedData.FileName, parsedData.Type.ToDescription()));
                    }

                    break;
                // SZV-STAGE follows the same construct, check and throw shape as SZV-M. Only the
                // naming class changes.
                case PFRDocumentType.SZV_STAGE:
                    {
                        var szvStageFn = new SZV_STAGE_FileName(parsedData.FileName);
                        if (!szvStageFn.IsValid)
                            throw new DocumentValidatorException(szvErrorTemplate.SetParams(parsedData.FileName, parsedData.Type.ToDescription()));
                    }

                    break;
                // For SZV-ISH, only the naming class differs from the SZV-M case. Keeping each
                // case in its own braces confines its local variable to that block.
                case PFRDocumentType.SZV_ISH:
                    {
                        var szvIshFn = new SZV_ISH_FileName(parsedData.FileName);
                        if (!szvIshFn.IsValid)
                            throw new DocumentValidatorException(szvErrorTemplate.SetParams(parsedData.FileName, parsedData.Type.ToDescription()));
                    }

                    break;
                // SZV-KOR also reuses the shared template, so its message shows the registration
                // number before the office code, as the template is laid out.
                case PFRDocumentType.SZV_KOR:
                    {
                        var szvKorFn = new SZV_KOR_FileName(parsedData.FileName);
                        if (!szvKorFn.IsValid)
                            throw new DocumentValidatorException(szvErrorTemplate.SetParams(parsedData.FileName, parsedData.Type.ToDescription()));
                    }

                    break;

                // ODV-1 reuses the SZV template too, so its error text names the pattern with the
                // ODV-1 description in place of {1}.
                case PFRDocumentType.ODV_1:
                    {
                        var odv1Fn = new ODV1_FileName(parsedData.FileName);
                        if (!odv1Fn.IsValid)
                            throw new DocumentValidatorException(szvErrorTemplate.SetParams(parsedData.FileName, parsedData.Type.ToDescription()));
                    }

                    break;

                // Both pre-retirement cases declare a local named _fn. C# allows this only because
                // each declaration sits in its own braced block, and removing the braces would
                // cause a duplicate-name compile error.
                case PFRDocumentType.PreRetirementRequest:
                    {
                        var _fn = new PreRetirementRequest_FileName(parsedData.FileName);
                        if (!_fn.IsValid)
                            throw new DocumentValidatorException(szvErrorTemplate.SetParams(parsedData.FileName, parsedData.Type.ToDescription()));
                    }

                    break;

                // Uses the same shape as the request case, but with the response naming class.
                // RegNumberSearcherFactory treats these two types alike when choosing a searcher.
                case PFRDocumentType.PreRetirementResponse:
                    {
                        var _fn = new PreRetirementResponse_FileName(parsedData.FileName);
                        if (!_fn.IsValid)
                            throw new DocumentValidatorException(szvErrorTemplate.SetParams(parsedData.FileName, parsedData.Type.ToDescription()));
                    }

                    break;
                // Unlike the shared template, this message has no office-code segment and writes
                // the form name literally.
                case PFRDocumentType.SZV_TD:
                    {
                        var szvTdFn = new SZV_TD_FileName(parsedData.FileName);
                        // SZV-TD has its own message since its pattern differs from the shared
                        // template.
                        if (!szvTdFn.IsValid)
                            throw new DocumentValidatorException("Имя файла {0} не соответствует формату ПФР_[рег.номер]_СЗВ-ТД_[дата формирования]_[GUID].xml"
                                .SetParams(parsedData.FileName));
                    }

                    break;

                // The four statement and notification cases build their naming object inline. Each
                // one uses the shared template with its own type description as {1}.
                case PFRDocumentType.ConnectStatement:
                    if (!new ConnectStatement_FileName(parsedData.FileName).IsValid)
                        throw new DocumentValidatorException(szvErrorTemplate.SetParams(parsedData.FileName, parsedData.Type.ToDescription()));
                    break;

                // Disconnect statements are checked exactly like connect statements, only with
                // their own naming class.
                case PFRDocumentType.DisconnectStatement:
                    if (!new DisconnectStatement_FileName(parsedData.FileName).IsValid)
                        throw new DocumentValidatorException(szvErrorTemplate.SetParams(parsedData.FileName, parsedData.Type.ToDescription()));
                    break;

                // AuthorityNotification and its cancellation each have a dedicated naming class
                // but share the template message.
                case PFRDocumentType.AuthorityNotification:
                    if (!new AuthorityNotification_FileName(parsedData.FileName).IsValid)
                        throw new DocumentValidatorException(szvErrorTemplate.SetParams(parsedData.FileName, parsedData.Type.ToDescription()));
                    break;

                case PFRDocumentType.CancelAuthorityNotification:
                    if (!new CancelAuthorityNotification_FileName(parsedData.FileName).IsValid)
                        throw new DocumentValidatorException(szvErrorTemplate.SetParams(parsedData.FileName, parsedData.Type.ToDescription()));
                    break;

                // The three SIo cases share the layout office code, form name, registration
                // number. RegNumberSearcherFactory also reads the registration number for these
                // three types from the file name.
                case PFRDocumentType.SIoZP:
                    {
                        var sioZPFn = new SioZP_FileName(parsedData.FileName);
                        if (!sioZPFn.IsValid)
                        {
                            // The SIo forms place the office code before the form name and the
                            // registration number after it, so they cannot use the shared
                            // template.
                            throw new DocumentValidatorException(("Имя файла {0} не соответствует формату ПФР_[код ТО ПФР]_СИоЗП_[рег.номер]_[дата формирования файла]_[GUID].xml," +
                                "где [код ТО ПФР] - код территориального органа ПФР, принимающего сведения, содержащиеся в файле (указывается согласно классификатору территориальных органов ПФР).")
                                .SetParams(parsedData.FileName));
                        }
                        // Here break sits inside the braces rather than after them. Either
                        // placement ends the case, because C# forbids falling through into the
                        // next case label.
                        break;
                    }


                // Has the same structure and message shape as SIoZP, with only the form name in
                // the pattern changed.
                case PFRDocumentType.SIoVMR:
                    {
                        var sioVMRFn = new SIoVMR_FileName(parsedData.FileName);
                        if (!sioVMRFn.IsValid)
                        {
                            throw new DocumentValidatorException(("Имя файла {0} не соответствует формату ПФР_[код ТО ПФР]_СИоВМР_[рег.номер]_[дата формирования файла]_[GUID].xml," +
                                "где [код ТО ПФР] - код территориального органа ПФР, принимающего сведения, содержащиеся в файле (указывается согласно классификатору территориальных органов ПФР).")
                                .SetParams(parsedData.FileName));
                        }
                        break;
                    }

                // SIoRUN is the last type-specific branch. Any type not matched above reaches
                // default.
                case PFRDocumentType.SIoRUN:
                    {
                        var sioRunFn = new SIoRUN_FileName(parsedData.FileName);
                        if (!sioRunFn.IsValid)
                        {
                            throw new DocumentValidatorException(("Имя файла {0} не соответствует формату ПФР_[код ТО ПФР]_СИоРУН_[рег.номер]_[дата формирования файла]_[GUID].xml," +
                                "где [код ТО ПФР] - код территориального органа ПФР, принимающего сведения, содержащиеся в файле (указывается согласно классификатору территориальных органов ПФР).")
                                .SetParams(parsedData.FileName));
                        }
                        break;
                    }

                // The default message quotes the file name but gives no pattern, so it tells the
                // user less than the type-specific messages.
                default:
                    // The generic check reads Valid, not IsValid, unlike the form-specific name
                    // classes.
                    var pfrFileName = new PFRFileName(parsedData.FileName);
                    if (!pfrFileName.Valid)
                        throw new DocumentValidatorException(string.Format("Имя файла '{0}' не соответствует формату", parsedData.FileName));
                    // Reaching this break means the generic name was accepted, and Validate
                    // returns normally.
                    break;
            }
        }

        /// <summary>
        /// {0} is the file name and {1} is the document type description.
        /// </summary>
        private const string szvErrorTemplate = "Имя файла {0} не соответствует формату ПФР_[рег.номер]_[код ТО ПФР]_{1}_[дата формирования]_[GUID].xml,"
                + "где [код ТО ПФР] - код территориального органа ПФР, принимающего сведения (указывается согласно классификатору территориальных органов ПФР в виде шестизначного числа).";

        /// <summary>
        /// Выполняет разбор документа
        /// 
        /// В случае неудачи разбора будет выброшено исключение
        /// </summary>
        /// <param name="filePath">Путь к документу</param>
        /// <returns>Данные PFR-отчётности</returns>
        public override IPFRDocParsingData Parse(string filePath)
        {
            // Building the DocumentValidator does the parsing, and any failure surfaces as an
            // exception from here.
            return new DocumentValidator(filePath, this._regNumberSearcherFactory);
        }

        /// <summary>
        /// Выполняет разбор документа
        /// 
        /// В случае неудачи разбора будет выброшено исключение
        /// </summary>
        /// <param name="docStream">Поток с содержимым документа</param>
        /// <param name="fileName">Имя файла</param>
        /// <returns>Данные PFR-отчётности</returns>
        public override IPFRDocParsingData
            Parse(Stream docStream, string fileName)
        {
            // A stream carries no name of its own, so fileName is passed separately to the
            // validator. Name-based checks and the file-name searchers that
            // RegNumberSearcherFactory returns for pre-retirement and SIo types depend on the file
            // name, not on the stream contents.
            return new DocumentValidator(docStream, fileName, this._regNumberSearcherFactory);
        }
    }
}
