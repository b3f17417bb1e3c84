/*
 * Chooses the exporter for a disability sheet from its Version string. "1.00" gets an exporter
 * with no dependencies, and "2.00" gets one built with the form-info facade held since
 * construction.
 */
using System;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Work;
using LANBEREL.Pribevio.FormInfrastructure.Forms;

namespace LANBEREL.Pribevio.LogicLayer.Factories
{
    public class DisabiltySheetExportFactory : IDisabiltySheetExportFactory
    {
        private readonly IPribevioFormInfoFacade _pribevioFormInfoFacade;
        
        public DisabiltySheetExportFactory(IPribevioFormInfoFacade pribevioFormInfoFacade)
        {
            _pribevioFormInfoFacade = pribevioFormInfoFacade;
        }

        public IDisabiltySheetExporter CreateExporter(IDisabiltySheet disabiltySheet)
        {
            switch (disabiltySheet.Version)
            {
                case "1.00":
                    return new DisabiltySheet_1_00_Exporter();
                case "2.00":
                    return new DisabiltySheet_2_00_Exporter(_pribevioFormInfoFacade);
                default: 
                    // Any other version, including null, throws an exception whose message names
                    // that version.
                    throw new Exception(string.Format("Экспорт ЭЛН в версии {0} не поддерживается.", disabiltySheet.Version));
            }         
        }
    }
}
