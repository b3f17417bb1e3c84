/*
 * Specializes AcceptNoteHelper for group distribution. Each GetOutBuilder call creates a new
 * output package builder and appends it to the context's OutputBuilders, so one action can produce
 * several outgoing packages. AddConfirmToEnvironment ties each created confirmation to its own
 * builder. The INN falls back to the connection's company when the file name carries none.
 */
using System.Collections.Generic;
using LANBEREL.Repository;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Transport.Builder;
using LANBEREL.Tax.Transport.Misc;
using LANBEREL.Tax.Transport.Packages.Xml;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.Transport.Processing
{
	internal class AcceptGroupDistributionNoteHelper : AcceptNoteHelper
	{
		public AcceptGroupDistributionNoteHelper(ITaxDalFacade db, IConnection connection, IDocument topDocument, ActionContext context, IDocument document, IVariableResources variableResources, ITaxSettingsService settings, ITransportLayerFacade transportFacade , IProcurationService procurationService)
			: base(db, connection, topDocument, context, document, variableResources, settings, transportFacade , procurationService)
		{
			
		}

		/// <summary>
		/// With no output builder in the context, the new builder forwards the input package and
		/// its XML. Otherwise it starts empty and copies the exchange and transaction codes and
		/// types and the exchange GUID from the context's output builder. Flow.Run gathers
		/// OutputBuilders from every action and prefers them over the rule's single builder.
		/// </summary>
		protected override IPackageBuilder GetOutBuilder()
		{
			PackageBuilder outBuilder = null;
			if(_context.OutputBuilder == null)
			{
				outBuilder = new PackageBuilder(_context.InputBuilder.Package, _context.InputBuilder.PackageXml);
			}
			else
			{
				outBuilder = new PackageBuilder();
				outBuilder.PackageXml.ExchangeTypeCode = _context.OutputBuilder.PackageXml.ExchangeTypeCode;
				outBuilder.PackageXml.ExchangeType = _context.OutputBuilder.PackageXml.ExchangeType;
				outBuilder.PackageXml.ExсhangeGuid = _context.OutputBuilder.PackageXml.ExсhangeGuid;
				outBuilder.PackageXml.TransactionCode = _context.OutputBuilder.PackageXml.TransactionCode;
				outBuilder.PackageXml.TransactionType = _context.OutputBuilder.PackageXml.TransactionType;
			}
			if (_context.OutputBuilders == null)
			{
				_context.OutputBuilders = new List<PackageBuilder>();
			}
			_context.OutputBuilders.Add(outBuilder);
			return outBuilder;
		}

		protected override void AddConfirmToEnvironment(IDocument cfm, IPackageBuilder outBuilder)
		{
			// The dictionary must already be in the environment under
			// "OutDocumentsByPackagesList". Dictionary.Add throws if the same builder key is added
			// twice.
			_context.Environment.GetData<Dictionary<IPackageBuilder, List<IDocument>>>("OutDocumentsByPackagesList").Add(outBuilder, new List<IDocument> { cfm });
		}

		/// <summary>
		/// The representative argument plays no part here, and only the file-name INN or the
		/// company INN is returned.
		/// </summary>
		protected override string GetInnFromCurrentConnection( FileNameParts fnParts, LANBEREL.Tax.Repository.Misc.Representative rep )
		{
			var inn = fnParts.Inn;
			if (IsInnNotExist(inn))
				inn = _connection.Company.InnString;
			return inn;
		}
	}
}
