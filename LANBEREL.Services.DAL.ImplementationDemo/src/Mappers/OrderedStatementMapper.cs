/*
 * Maps ordered statements between IOrderedStatement and the Egrul_OrderedStatements row field by
 * field, leaving both AutoMapper initialisation hooks empty. Writing to storage first loads
 * existing references, then converts the Guid, enum, INN and OGRN values to their stored forms. It
 * also resolves the contractor by its string identifier and puts the statement content into a
 * linked Egrul_Store row. Reading back parses INN and OGRN through the injected factories and
 * wraps the row in a proxy that fetches the content bytes on demand.
 */
using System.Linq;
using AutoMapper;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Services.DAL.EGRUL.Entities;
using LANBEREL.Services.DAL.ImplementationDemo.EntityDataModel;
using LANBEREL.UnitOfWork.EntityFramework.Mappers;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Services.DAL.ImplementationDemo.Mappers
{
	internal class OrderedStatementMapper : EntityAutoMapper<IOrderedStatement, Egrul_OrderedStatements, ContractorsCheckDemoDBEntities>
	{
		#region Fields

		protected IInnFactory _innFactory;
		protected IOgrnFactory _ogrnFactory;
		#endregion Fields

		#region Constructors

		public OrderedStatementMapper(ContractorsCheckDemoDBEntities context, IInnFactory innFactory, IOgrnFactory ogrnFactory) : base(context)
		{
			_innFactory = innFactory;
			_ogrnFactory = ogrnFactory;
		}
		#endregion Constructors

		#region Overrides

		protected override void ContinueMapBusinesToStorage(IOrderedStatement bEntity, Egrul_OrderedStatements sEntity)
		{
			// Loading the store and contractor references first lets MapContentToStorage find an
			// existing Egrul_Store and overwrite its bytes instead of attaching a new one.
			LoadStoreEntity(sEntity);

			sEntity.Identifier = bEntity.Identifier.ToString();
			sEntity.CompanyName = bEntity.CompanyName;
			sEntity.CreationDate = bEntity.CreationDate;
			sEntity.FormatType = (int)bEntity.FormatType;
			sEntity.Inn = bEntity.Inn.IsNotNull() ? bEntity.Inn.StringRepresentation : null;
			sEntity.Ogrn = bEntity.Ogrn.IsNotNull() ? bEntity.Ogrn.StringRepresentation : null;
			sEntity.IsWithSignature = bEntity.IsSignedStatement;

			// First throws InvalidOperationException when no contracting party has the given
			// identifier, while a null ContractorIdentifier detaches the contractor.
			sEntity.Edo_ContractingParty = bEntity.ContractorIdentifier.HasValue ? _dataContext.Edo_ContractingParty.First(c => c.Identifier == bEntity.ContractorIdentifier.ToString())
																				   : null;

			MapContentToStorage(bEntity, sEntity);
		}

		protected override void ContinueMapStorageToBusines(Egrul_OrderedStatements sEntity, IOrderedStatement bEntity)
		{
			LoadStoreEntity(sEntity);

			bEntity.CompanyName = sEntity.CompanyName;
			bEntity.CreationDate = sEntity.CreationDate;
			bEntity.FormatType = (Repository.Enums.OrderedStatementFormat)sEntity.FormatType;
			bEntity.Identifier = new System.Guid(sEntity.Identifier);
			// A stored value the factory cannot parse becomes a null INN rather than an exception;
			// OGRN on the next line follows the same rule.
			bEntity.Inn = _innFactory.CanParce(sEntity.Inn) ? _innFactory.Parce(sEntity.Inn) : null;
			bEntity.Ogrn = _ogrnFactory.CanParce(sEntity.Ogrn) ? _ogrnFactory.Parce(sEntity.Ogrn) : null;
			bEntity.IsSignedStatement = sEntity.IsWithSignature;
			bEntity.ContractorIdentifier = sEntity.Edo_ContractingParty == null ? (System.Guid?)null : new System.Guid(sEntity.Edo_ContractingParty.Identifier);
		}

		protected override IOrderedStatement CreateBusinesEntity(Egrul_OrderedStatements sEntity)
		{
			// The delegate reads sEntity.Egrul_Store only when invoked, so it sees whatever store
			// the entity holds at that moment.
			return new ProxyOrderedStatementEntity(() => { return sEntity.Egrul_Store.BinaryData.ToArray(); });
		}

		protected override void InitStorageToBusinesAutoMapping()
		{
		}

		protected override void InitBusinesToStorageAutoMapping()
		{
		}
		#endregion Overrides

		#region Auxilliary Methods

		private void MapContentToStorage(IOrderedStatement bEntity, Egrul_OrderedStatements sEntity)
		{
			// A new store row is created only when none is linked, so an existing store keeps its
			// identity and just receives the new bytes.
			if (sEntity.Egrul_Store.IsNull())
			{
				sEntity.Egrul_Store = new Egrul_Store();
			}

			sEntity.Egrul_Store.BinaryData = bEntity.Content;
		}

		private void LoadStoreEntity(Egrul_OrderedStatements sEntity)
		{
			if (this.IsNotNewEntity(sEntity))
			{
                sEntity.Egrul_StoreReference.Load();
                sEntity.Edo_ContractingPartyReference.Load();
			}
		}
		#endregion Auxilliary Methods
	}
}
