/*
 * Keeps a tax route's procuration bytes and its report template contents in files. Paths come from
 * the path builder, using the company identifier, the route identifier and, for templates, Knd and
 * Version. Readers treat a missing file as empty content. Writers run only for changed or loaded
 * content and overwrite any existing file.
 */
using System;
using System.IO;
using System.Linq.Expressions;
using System.Security.Principal;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.Tax.DAL.Implementation.Utility;
using LANBEREL.Utility.Extensions.StreamExtensions;

namespace LANBEREL.Tax.DAL.Implementation.Mappers
{
    internal class FilestoreTaxRouteMapper : AbstractTaxRouteMapper
    {
	    private readonly IFilePathBuilder _pathBuilder;

	    public FilestoreTaxRouteMapper(Func<TaxDataContext> contextAccessor, IFilePathBuilder pathBuilder)
			:base(contextAccessor)
	    {
		    _pathBuilder = pathBuilder;
	    }

	    /// <summary>
	    /// A missing file yields an empty array, so a route that has never saved a procuration
	    /// still loads.
	    /// </summary>
	    protected override byte[] GetProcurationContentFromStore(TaxRoute sEntity)
	    {
		    var companyIdentifier = sEntity.Connection.Company.Identifier;
		    var filePath = _pathBuilder.GetPathForRoute(companyIdentifier, sEntity.Identifier);
		    if (!File.Exists(filePath))
		    {
			    return new byte[0];
		    }
		    else
		    {
			    return File.ReadAllBytes(filePath);
		    }
	    }

		protected override void MapProcurationContentFromStore(TaxRoute sEntity, ITaxRoute bEntity)
		{
			var companyIdentifier = sEntity.Connection.Company.Identifier;
			var filePath = _pathBuilder.GetPathForRoute(companyIdentifier, sEntity.Identifier);
			// When the file is missing, the entity's procuration stream is left as it was, not
			// cleared.
			if (File.Exists(filePath))
			{
				using (var sourceFile = File.OpenRead(filePath))
				{
					// Truncating first keeps bytes from a longer earlier procuration from staying
					// after the new data.
					bEntity.ProcurationContent.SetLength(0);
					sourceFile.StreamCopyTo(bEntity.ProcurationContent);
					bEntity.ProcurationContent.Position = 0;
				}
			}
		}

		protected override void MapProcurationContentToStorage(ITaxRoute bEntity, TaxRoute sEntity)
		{
			if (bEntity.IsProcurationContentChanged)
			{
				var companyIdentifier = sEntity.Connection.Company.Identifier;
				// File.Create replaces any earlier file for this route.
				using (var file = File.Create(_pathBuilder.GetPathForRoute(companyIdentifier, sEntity.Identifier)))
				{
					bEntity.ProcurationContent.Position = 0;
					bEntity.ProcurationContent.StreamCopyTo(file);
				}
			}
		}

	    /// <summary>
	    /// The caller owns the returned stream and disposes it. A missing template file gives an
	    /// empty MemoryStream, so the copy simply writes nothing.
	    /// </summary>
	    protected override Stream GetTemplateContentFromStore(TaxRoute route, ReportTemplate template)
	    {
			var companyIdentifier = route.Connection.Company.Identifier;
		    var filePath = _pathBuilder.GetPathForTemplate(companyIdentifier, route.Identifier, template.Knd,
			    template.Version);
		    if (!File.Exists(filePath))
		    {
			    return new MemoryStream();
		    }
		    else
		    {
			    return File.OpenRead(filePath);
		    }
	    }

	    protected override void MapTemplateContentToStorage(TaxRoute route, ITaxReportTemplate bEntity, ReportTemplate sEntity)
		{
			// The base mapper already calls this only for loaded content, so here the check
			// repeats it.
			if (bEntity.IsContentLoaded)
			{
				var companyIdentifier = route.Connection.Company.Identifier;
				using (var file = File.Create(_pathBuilder.GetPathForTemplate(companyIdentifier, route.Identifier, bEntity.Knd, bEntity.Version)))
				{
					bEntity.Content.Position = 0;
					bEntity.Content.StreamCopyTo(file);
				}
			}
		}
    }
}
