/*
 * Builds the external XML checkers to run from module settings: each checker is added only when
 * its on/off setting is true and gets the program path stored under its own path setting.
 */
using System.Collections.Generic;
using LANBEREL.Pfr.FormInfrastructure.Parsing;
using LANBEREL.Pfr.FormInfrastructure.Talmetra;
using LANBEREL.Pfr.LogicLayer.Constants;

namespace LANBEREL.Pfr.LogicLayer.Services
{
    /// <summary>
    /// Внешние программы проверки XML, включённые в настройках модуля: ПД (CheckXML), Контур 090
    /// и ПОПД, каждая со своим путём из настроек.
    /// </summary>
    public class DocumentCheckerFactory : IDocumentCheckerFactory
    {
        private readonly IPfrSettingsService _settingsService;

        public DocumentCheckerFactory(IPfrSettingsService settingsService)
        {
            _settingsService = settingsService;
        }

        /// <summary>
        /// A new list is built on every call, so changed settings apply at once; the order is
        /// CheckXml, CheckXmlPfr, then POPD, and with all three off the list is empty rather than
        /// null.
        /// </summary>
        public IEnumerable<IChecker> GetChecker(IPFRDocParsingData parsingData)
        {
            var checkers = new List<IChecker>();
            if (_settingsService.GetSetting<bool>(PfrSettingsNames.CheckXml))
            {
                checkers.Add(new CheckXMLHelper(_settingsService.GetSetting<string>(PfrSettingsNames.CheckXmlPath)));
            }
            if (_settingsService.GetSetting<bool>(PfrSettingsNames.CheckXmlPfr))
            {
                checkers.Add(new CheckXmlPfr(_settingsService.GetSetting<string>(PfrSettingsNames.CheckXmlPfrPath)));
            }
            if (_settingsService.GetSetting<bool>(PfrSettingsNames.UseCheckPOPD))
            {
                checkers.Add(new CheckXmlPoPd(_settingsService.GetSetting<string>(PfrSettingsNames.CheckXmlPOPDPath)));
            }
            return checkers;
        }
    }
}
