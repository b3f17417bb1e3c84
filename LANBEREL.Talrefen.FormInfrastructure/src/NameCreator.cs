/*
 * Builds the file name of a generated report from a parameter catalog. CreateFormName joins region
 * code, report short name, tax number, organisation name, period marker and a timestamp with
 * underscores. Subclasses override GetReportName to supply a ReportShortNames text. They also
 * override GetRegionCode to read the region from an ADDJ_OKATO tag through the delegate given to
 * SetFuncToGetTagValue, falling back to the catalog's RegionCode. That delegate must be set before
 * CreateFormName is called, or invoking it throws NullReferenceException.
 */
using System;
using System.IO;

using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Talrefen.FormInfrastructure.Enums;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Talrefen.FormInfrastructure
{
	/// <summary>
	/// Base creator used when no subclass is configured. Its report name is empty, so names look
	/// like 77__7701234567_Org__05-03-2021_14-30-00.xml.
	/// </summary>
	public class TalrefenNameCreator : IFormNameCreator
	{
		#region IFormNameCreator members

		public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
		{
			// Falls back to EGRUL2019_ShortName when OrganizationName is null. If both are null,
			// orgName.ToString() below throws.
			var orgName = paramsCatalog.GetParameter(FormNameCreateParams.OrganizationName)
				?? paramsCatalog.GetParameter(FormNameCreateParams.EGRUL2019_ShortName);
			var regionCode = GetRegionCode(paramsCatalog);
			var inn = (paramsCatalog.GetParameter (FormNameCreateParams.Inn))?.ToString();
			var report = GetReportName ();
			// A blank tax number is replaced by EGRUL2019_INN.
			if (inn. IsNullEmptyOrWhiteSpace())
				inn = paramsCatalog.GetParameter(FormNameCreateParams.EGRUL2019_INN).ToString();
			var reportPeriod = GetReportPeriod (paramsCatalog);
			// The timestamp uses local time to the second, so two calls within the same second
			// produce the same name.
			var dateFrom = DateTime.Now.ToString ("dd-MM-yyyy_HH-mm-ss");
			// Double quotes are stripped from the tax number. Double quotes and characters not allowed
			// in file names are stripped from the organisation name. Example: 77_2тпо_7701234567_Org_год_05-03-2021_14-30-00.xml.
			return String.Format ("{0}_{1}_{2}_{3}_{4}_{5}.xml", regionCode, report, inn.Replace ("\"", String.Empty), RemoveInvalidFileNameChars (orgName.ToString ()), reportPeriod, dateFrom);
		}

		protected virtual string GetReportName ()
		{
			return string.Empty;
		}

		#endregion IFormNameCreator members

		#region Helper methods

		protected virtual string GetRegionCode(IParamsCatalog<FormNameCreateParams> paramsCatalog)
        {
            // Takes the first two characters, for example "7700" gives "77". A value shorter than
            // two characters throws ArgumentOutOfRangeException.
            return paramsCatalog.GetParameter(FormNameCreateParams.RegionCode).ToString().Substring(0, 2);
        }

		private string GetReportPeriod (IParamsCatalog<FormNameCreateParams> paramsCatalog)
		{
			// ReportPeriod is preferred over ReportPeriodCode. Only the value "34" produces the
			// "год" marker; any other period leaves that slot empty.
			var period = (paramsCatalog.GetParameter (FormNameCreateParams.ReportPeriod))?.ToString () ?? (paramsCatalog.GetParameter (FormNameCreateParams.ReportPeriodCode)).ToString ();
			return period == "34" ? "год" : string.Empty;
		}

		private static string RemoveInvalidFileNameChars (string value)
		{
			// Splitting on the invalid characters and concatenating the pieces removes them, so
			// "Org/Name" becomes "OrgName". Quotes are removed separately because the invalid set
			// depends on the platform.
			return string.Concat (value.Split (Path.GetInvalidFileNameChars ())).Replace ("\"", string.Empty);
		}

		#endregion Helper methods
	}

	/// <summary>
	///     Her method for 2 TPO form name
	/// </summary>
	public class R0609013NameCreator : TalrefenNameCreator, ISetFuncToGetTagValue
	{
		#region ISetFuncToGetTagValue members

		/// <summary>
		/// Stores the tag reader that GetRegionCode calls on every name build.
		/// </summary>
		public void SetFuncToGetTagValue(Func<string, string> func)
		{
			_getTagValueFunc = func;
		}

		#endregion ISetFuncToGetTagValue members

		#region Handlers

		protected override string GetRegionCode(IParamsCatalog<FormNameCreateParams> paramCatalog)
		{
			const string SQL_OKATO =  "DATA_PACKET_NI/ORG_INFO/ADDJ_OKATO";
			// This path has no index step; DeclGtuNameCreator and OopNameCreator read ORG_INFO/0
			// instead. For example, an OKATO of "45000000" gives region "45", while a null or
			// empty value falls back to the catalog.
			var okatoObj = _getTagValueFunc(SQL_OKATO);

		    return okatoObj.IsNullEmpty() 
				? base.GetRegionCode(paramCatalog) 
				: okatoObj.Substring(0, 2);
        }

		protected override string GetReportName()
		{
			return ReportShortNames.TPO2.GetStringValueFrom();
		}

		#endregion Handlers

		#region Fields

		private Func<string, string> _getTagValueFunc;

		#endregion Fields
	}

	/// <summary>
	/// Same scheme as R0609013NameCreator, but it reads the region from ORG_INFO/0 and uses the DKT
	/// short name.
	/// </summary>
	public class DeclGtuNameCreator : TalrefenNameCreator, ISetFuncToGetTagValue
	{
		#region ISetFuncToGetTagValue members

		public void SetFuncToGetTagValue(Func<string, string> func)
		{
			_getTagValueFunc = func;
		}

		#endregion ISetFuncToGetTagValue members

		#region Handlers

		protected override string GetRegionCode(IParamsCatalog<FormNameCreateParams> paramCatalog)
		{
			const string SQL_OKATO = "DATA_PACKET_NI/ORG_INFO/0/ADDJ_OKATO";
			var okatoObj = _getTagValueFunc(SQL_OKATO);

			return okatoObj.IsNullEmpty()
				? base.GetRegionCode(paramCatalog)
				: okatoObj.Substring(0, 2);
		}

		protected override string GetReportName()
		{
			return ReportShortNames.DKT.GetStringValueFrom();
		}

		#endregion Handlers

		#region Fields

		private Func<string, string> _getTagValueFunc;

		#endregion Fields
	}

    /// <summary>
    /// Same tag path as R0609013NameCreator, with the RES short name.
    /// </summary>
    public class ResNameCreator : TalrefenNameCreator, ISetFuncToGetTagValue
	{
		#region ISetFuncToGetTagValue members

		public void SetFuncToGetTagValue(Func<string, string> func)
		{
			_getTagValueFunc = func;
		}

		#endregion ISetFuncToGetTagValue members

		#region Handlers

		protected override string GetRegionCode(IParamsCatalog<FormNameCreateParams> paramCatalog)
		{
			const string SQL_OKATO = "DATA_PACKET_NI/ORG_INFO/ADDJ_OKATO";
			var okatoObj = _getTagValueFunc(SQL_OKATO);

			return okatoObj.IsNullEmpty()
				? base.GetRegionCode(paramCatalog)
				: okatoObj.Substring(0, 2);
		}

		protected override string GetReportName()
		{
			return ReportShortNames.RES.GetStringValueFrom();
		}

		#endregion Handlers

		#region Fields

		private Func<string, string> _getTagValueFunc;

		#endregion Fields
	}

	/// <summary>
	/// Reads the region from ORG_INFO/0 like DeclGtuNameCreator, with the MSP short name.
	/// </summary>
	public class OopNameCreator : TalrefenNameCreator, ISetFuncToGetTagValue
	{
		#region ISetFuncToGetTagValue members

		public void SetFuncToGetTagValue(Func<string, string> func)
		{
			_getTagValueFunc = func;
		}

		#endregion ISetFuncToGetTagValue members

		#region Handlers

		protected override string GetRegionCode(IParamsCatalog<FormNameCreateParams> paramCatalog)
		{
			const string SQL_OKATO = "DATA_PACKET_NI/ORG_INFO/0/ADDJ_OKATO";
			var okatoObj = _getTagValueFunc(SQL_OKATO);

			return okatoObj.IsNullEmpty()
				? base.GetRegionCode(paramCatalog)
				: okatoObj.Substring(0, 2);
		}

		protected override string GetReportName()
		{
			return ReportShortNames.MSP.GetStringValueFrom();
		}

		#endregion Handlers

		#region Fields

		private Func<string, string> _getTagValueFunc;

		#endregion Fields
	}
}
