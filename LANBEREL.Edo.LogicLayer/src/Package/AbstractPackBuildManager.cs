/*
 * Builds a document-exchange package in a fixed order. BuildPackage hands the exchange's
 * associated connection, the exchange and the injected builder to the subclass's DoPackage. Only
 * after that returns does it stamp the exchange with the current UTC start time and the Posted
 * status. Subclasses only supply DoPackage.
 */
using System;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;
using TORDALOR.Utility.Misc;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using Microsoft.Practices.Prism.Events;
namespace LANBEREL.Edo.LogicLayer.Package
{
	public abstract class AbstractPackBuildManager : IPackBuildManager
	{
		#region Поля

		protected IPackageBuilder _builder;
		protected IEdoDalFacade _dalFacade;
		protected readonly IEventAggregator _eventAggregator;

		#endregion


		public AbstractPackBuildManager(IPackageBuilder builder, IEdoDalFacade dalFacade, IEventAggregator eventAggregator)
		{
			_builder = builder;
			_dalFacade = dalFacade;
			_eventAggregator = eventAggregator;
		}

		#region IPackBuildManager Members

		public IPackage BuildPackage(IDocumentExchange docEx)
		{
			var pack = DoPackage(docEx.AssociatedConnection, docEx, _builder);
			// These values are set after DoPackage, so an exception during assembly leaves
			// StartDate and Status as they were.
			docEx.StartDate = DateTime.UtcNow;
			docEx.Status = DocumentExchangeStatus.Posted;
			return pack;
		}

		#endregion

		#region Методы

		protected abstract IPackage DoPackage(IConnection conn, IDocumentExchange docEx,
		                                      IPackageBuilder builder);

		#endregion
	}
}
