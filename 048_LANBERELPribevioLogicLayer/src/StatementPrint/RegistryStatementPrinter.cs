using OfficeOpenXml;
using OfficeOpenXml.Style;
using LANBEREL.Pribevio.DocumentObjectModel;
using LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_6;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Utility;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Pribevio.LogicLayer.StatementPrint
{
	/// <summary>
	/// Base for statement printers; it only fixes the embedded template that the fill offsets refer
	/// to.
	/// </summary>
	internal abstract class RegistryStatementPrinter<TXmlObjectRepresentation, TXmlRowRepresentation>
		: RegistryPrinter<TXmlObjectRepresentation, TXmlRowRepresentation>
	{
		protected override string TemplateResource
		{
			// This is a manifest resource name. It must match the assembly's default namespace
			// plus the folder path of the embedded xlsx, or the template will not load.
			get { return "LANBEREL.Pribevio.LogicLayer.Services.PrintPribevioService.StatementPrint.StatementTemplate.xlsx"; }
		}
	}
}
