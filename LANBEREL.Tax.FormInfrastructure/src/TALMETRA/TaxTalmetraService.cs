/*
 * Entry point for checking tax documents. Text documents go straight to the Etalon checker. XML
 * documents are matched to a form through the schemas facade, the form's XSD is fetched, and the
 * strategy factory builds a strategy chain from the form's configured CheckStrategy. The errors
 * are then translated against the form's schema, version, description schema and translation
 * types. CheckProcuration follows the same path but accepts only form 1167005.
 */
using LANBEREL.TalmetraCheck;
using LANBEREL.TalmetraCheck.Utils;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.FormInfrastructure.TALMETRA.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.TalmetraCore;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.FormInfrastructure;
using LANBEREL.Utility.Extensions;
using System;
using System.IO;
using System.Security;
using System.Xml.Schema;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;

namespace LANBEREL.Tax.FormInfrastructure.Talmetra
{
    public sealed class TaxTalmetraService : BaseTranslatedTalmetraService, ITaxTalmetraService
    {

        private IFormSchemasFacade _schemasFacade;
        private LANBEREL.Tax.FormInfrastructure.TALMETRA.Entities.ITaxCheckStrategyFactory _strategyFactory;
        private ITalmetraEntitiesFactory _talmetraEntitiesFactory;
        private readonly ISearchParamEngineService _searchParam;

        public TaxTalmetraService(IFormSchemasFacade schemasFacade, LANBEREL.Tax.FormInfrastructure.TALMETRA.Entities.ITaxCheckStrategyFactory strategyFactory, ITalmetraEntitiesFactory talmetraEntitiesFactory, ISearchParamEngineService searchParam)
        {
            _schemasFacade = schemasFacade;
            _strategyFactory = strategyFactory;
            _talmetraEntitiesFactory = talmetraEntitiesFactory;
            _searchParam = searchParam;
        }

        public ITalmetraResult CheckProcuration(Stream procuration)
        {
            var formInfo = _schemasFacade.DetectForm(procuration);
            // A document that cannot be detected, or that belongs to any other form, gets one
            // custom error and no check runs.
            if (formInfo == null || formInfo.KND != "1167005")
            {
                return new TalmetraResult(new[] { _talmetraEntitiesFactory.GetCustomTalmetraError("Cодержимое не является доверенностью") });
            }
            
            var schemaContent = _schemasFacade.GetXSD(formInfo);

            var errors = ChoiseTalmetraStrategy(formInfo, schemaContent).Check(procuration);

            // The version is passed as text and is empty when the form has none.
            return Translate(new TalmetraResult(errors), schemaContent, formInfo.Version.HasValue ? formInfo.Version.ToString() : string.Empty, formInfo.DescriptionSchema, formInfo.TalmetraTranslationTypes);
        }

        private ICheckStrategy ChoiseTalmetraStrategy(IFormInfo formInfo, Stream schemaContent)
        {
            // A null formInfo, or a strategy not listed here, falls back to XSD validation alone.
            switch (formInfo?.CheckStrategy)
            {
                case CheckStrategyType.ByXsd:
                    // Here the XSD strategy is joined to the Etalon strategy with
                    // ExecuteIfSuccess, whereas ByXsdWithInCode below uses ThenExecute.
                    return _strategyFactory.CreateXsdCheckStrategy(schemaContent).ExecuteIfSuccess(_strategyFactory.CreateEtalonCheckStrategy());
                case CheckStrategyType.ByEtalon:
                    return _strategyFactory.CreateEtalonCheckStrategy();
                case CheckStrategyType.ByXsdWithInCode:
                    return _strategyFactory.CreateXsdCheckStrategy(schemaContent).ThenExecute(_strategyFactory.CreateInCodeCheckStrategy());
            }
            return _strategyFactory.CreateXsdCheckStrategy(schemaContent);
        }

        public override ITalmetraResult Check(Stream dataDocument)
        {
            // Text input skips form detection and its errors are never translated.
            if (dataDocument.IsTxt())
                return CheckByEtalon(dataDocument);

            var formInfo = _schemasFacade.DetectForm(dataDocument);
            if (formInfo.IsNull())
            {
                var et = _talmetraEntitiesFactory.GetCustomTalmetraError("Схема документа не найдена!");
                return new TalmetraResult(new ITalmetraError[] { et });
            }

            var schemaContent = _schemasFacade.GetXSD(formInfo);

            var checkStrategy = ChoiseTalmetraStrategy(formInfo,schemaContent);
            // The position is saved before the check and restored after it, so the caller can read
            // the stream again from where it was.
            var startPos = dataDocument.Position;
            var errors = checkStrategy.Check(dataDocument);
            dataDocument.Position = startPos;

            // Translation needs a schema. When GetXSD returned null, translation runs only if the
            // strategy says it can translate; otherwise the raw errors are returned.
            return (schemaContent != null || checkStrategy.CanTranslate) ? Translate(new TalmetraResult(errors), schemaContent, formInfo.Version?.ToString() ?? string.Empty, formInfo.DescriptionSchema, formInfo.TalmetraTranslationTypes) : new TalmetraResult(errors);
        }

        private ITalmetraResult CheckByEtalon(Stream content)
        {
            // Etalon reads from the start, and afterwards the stream is rewound to the start
            // rather than restored to its earlier position.
            content.Position = 0L;

            var errors = _strategyFactory.CreateEtalonCheckStrategy().Check(content);

            content.Position = 0L;

            return new TalmetraResult(errors);
        }
    }
}
