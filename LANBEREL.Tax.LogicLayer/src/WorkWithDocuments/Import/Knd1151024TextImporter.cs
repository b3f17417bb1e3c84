/*
 * Fills in the tax record of an imported text declaration from the declaration year, the period,
 * the correction number and the form name. The correction number is used only when the corrective
 * type parameter parses to 3 and the correction value parses as an integer. If the document has no
 * tax yet, a builder creates one and leaves out an absent year or correction number. An existing
 * tax is overwritten instead, with 0 and the current year standing in for absent values.
 */
using System;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Services;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import
{
    class Knd1151024TextImporter : TextTaxFileImporter
    {
        public Knd1151024TextImporter(ITaxDalFacade dalFacade, ITaxUoWService uowService,
            ISearchParamEngineService searchService, IDocumentInfoFactory formFacade, IFileNameTransformsFactory fileNameTransforms, IWindowsIdentifyService windowsIdentifyService)
            : base(dalFacade, uowService, searchService, formFacade, fileNameTransforms, windowsIdentifyService)
        {
        }

        protected override void AddTax()
        {
            var year = GetDeclarationYear();
            var period = GetDeclarationPeriod();
            // The string cast throws if the search engine returns a value of another type; a null
            // result passes through.
            var correctionValue = (string) _searchService.GetParamValue(ImportedDocument.Content, TaxParamNames.CorrectionNumber);
            var correctivetype = (string)_searchService.GetParamValue(ImportedDocument.Content, TaxParamNames.CorrectiveType);
            int? correctionNumber = null;
            int parsedCorrectionNumber;
            int parsedCorrectiveType;
            // For example, corrective type "3" with value "2" gives 2, while type "1" or a
            // non-numeric value leaves the correction number null.
            if (int.TryParse(correctivetype, out parsedCorrectiveType) && parsedCorrectiveType == 3 && int.TryParse(correctionValue, out parsedCorrectionNumber))
            {
                correctionNumber = parsedCorrectionNumber;
            }
            var taxName = _docInfoFactory.GetName(ImportedDocument);

            if (ImportedDocument.Tax.IsNull())
            {

                var builder = ImportedDocument.CreateTax()
                                              .Order693PeriodCode(period)
                                              .Name(taxName);
                if (year.HasValue)
                {
                    builder.Year(year.Value);
                }
                if (correctionNumber.HasValue)
                {
                    builder.CorrectionNumber(correctionNumber.Value);
                }
                builder.Build();
            }
            else
            {
                var tax = ImportedDocument.Tax;
                // With no usable correction number an existing tax is reset to 0, and a missing
                // year becomes the current calendar year.
                tax.CorrectionNumber = correctionNumber.HasValue ? correctionNumber.Value : 0;
                tax.Name = taxName;
                tax.Order693PeriodCode = period;
                tax.Year = year.HasValue ? year.Value : DateTime.Now.Year;
            }
        }
    }
}
