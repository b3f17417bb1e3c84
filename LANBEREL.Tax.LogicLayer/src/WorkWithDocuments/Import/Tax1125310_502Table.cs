/*
 * Holds the rows of a sixteen-column table, with each cell kept as a string property named Column1
 * to Column16.
 */
using LANBEREL.HtmlFormRenderingCore.JsProxy;
using Excel;
using Microsoft.Practices.Prism.Events;
using Newtonsoft.Json;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Resources.Tax;
using LANBEREL.Utility.Misc;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import
{
    public class Tax1125310_502Table
    {
	    /// <summary>
	    /// One row of the table; values are plain strings, so no type or length rule is kept here.
	    /// </summary>
	    public class Tax1125310_502Row
	    {
		    public string Column1 { get; set; }
		    public string Column2 { get; set; }
		    public string Column3 { get; set; }
		    public string Column4 { get; set; }
		    public string Column5 { get; set; }
		    public string Column6 { get; set; }
		    public string Column7 { get; set; }
		    public string Column8 { get; set; }
		    public string Column9 { get; set; }
		    public string Column10 { get; set; }
			public string Column11 { get; set; }
			public string Column12 { get; set; }
			public string Column13 { get; set; }
			public string Column14 { get; set; }
			public string Column15 { get; set; }
			public string Column16 { get; set; }
	    }

	    /// <summary>
	    /// Stores the sequence as given, without copying or checking it, so a lazily evaluated
	    /// sequence would run again on each enumeration of Rows.
	    /// </summary>
	    public Tax1125310_502Table(System.Collections.Generic.IEnumerable<Tax1125310_502Row> rows)
	    {
		    Rows = rows;
	    }

	    /// <summary>
	    /// Read-only after construction; only the constructor sets it.
	    /// </summary>
	    public System.Collections.Generic.IEnumerable<Tax1125310_502Row> Rows { get; }
    }
}
