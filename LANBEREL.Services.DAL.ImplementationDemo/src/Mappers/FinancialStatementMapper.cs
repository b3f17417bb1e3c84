/*
 * Converts financial statements between the business interface IFinancialStatement and the
 * FinancialStatement storage row. Plain fields go through two named AutoMapper profiles, which
 * turn the FormatType enum into a long and the Guid Identifier into its string form, and back
 * again. The ContinueMap overrides handle the contracting party link by hand, loading the
 * reference for entities that are not new. CreateBusinesEntity hands out a proxy whose content is
 * read from the linked Egrul_Store only when its callback runs.
 */
using System;
using System.Linq;
using AutoMapper;
using LANBEREL.Repository.DAL;
using LANBEREL.Services.DAL.Enums;
using LANBEREL.Services.DAL.FinancialReporting.Entities;
using LANBEREL.Services.DAL.ImplementationDemo.EntityDataModel;
using LANBEREL.UnitOfWork.EntityFramework.Mappers;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Services.DAL.ImplementationDemo.Mappers
{
	internal class FinancialStatementMapper : EntityAutoMapper<IFinancialStatement, FinancialStatement, ContractorsCheckDemoDBEntities>
	{
		#region Ctors

		public FinancialStatementMapper(ContractorsCheckDemoDBEntities context) : base(context)
		{
		}
		#endregion Ctors

		#region Overrides

		protected override IFinancialStatement CreateBusinesEntity(FinancialStatement sEntity)
		{
			// The callback fills the stream it is given from the stored binary data, and it loads
			// the store reference itself, so the read happens each time the callback runs rather
			// than when the proxy is created.
			return new ProxyFinancialStatementEntity((WritableStream =>
			{
				if (this.IsNotNewEntity(sEntity))
				{
					sEntity.Egrul_StoreReference.Load();
				}

				// Truncating first makes a repeated call replace earlier content instead of
				// appending to it, and a statement with no store yields an empty stream.
				WritableStream.SetLength(0);

				if (sEntity.Egrul_Store != null)
				{
					WritableStream.WriteData(sEntity.Egrul_Store.BinaryData);
				}
			}));
		}

		protected override void InitBusinesToStorageAutoMapping()
		{
			AutoMapperProfiles.Add("inf:SearchStatementToStorage", profile => profile
							   .CreateMap<IFinancialStatement, FinancialStatement>()
							   .ForMember(x => x.FormatType, y => y.MapFrom(v => (long)v.FormatType))
							   .ForMember(x => x.Identifier, y => y.MapFrom(v => v.Identifier.ToString()))
							   .IgnoreAllNonExisting()
							   );

			Mapper.Configuration.AssertConfigurationIsValid("inf:SearchStatementToStorage");
		}

		protected override void InitStorageToBusinesAutoMapping()
		{            
			AutoMapperProfiles.Add("inf:SearchStatementToBusiness", profile => profile
							   .CreateMap<FinancialStatement, IFinancialStatement>()
							   .ForMember(x => x.FormatType, y => y.MapFrom(v => (ReportFormatType)v.FormatType))
							   .ForMember(x => x.Identifier, y => y.MapFrom(v => new Guid(v.Identifier)))
							   .IgnoreAllNonExisting()
							   );
			Mapper.Configuration.AssertConfigurationIsValid("inf:SearchStatementToBusiness");
		}

		protected override void ContinueMapBusinesToStorage(IFinancialStatement bEntity, FinancialStatement sEntity)
		{
			LoadStoreEntity(sEntity);

			// A set ContractorIdentifier is matched against the contractor's string Identifier,
			// and First throws InvalidOperationException when no contractor has it; a null
			// identifier clears the link.
			sEntity.Edo_ContractingParty = bEntity.ContractorIdentifier.HasValue ? _dataContext.Edo_ContractingParty.First(c => c.Identifier == bEntity.ContractorIdentifier.ToString())
																				   : null;
		}

		protected override void ContinueMapStorageToBusines(FinancialStatement sEntity, IFinancialStatement bEntity)
		{
			LoadStoreEntity(sEntity);

			bEntity.ContractorIdentifier = sEntity.Edo_ContractingParty == null ? (Guid?)null : new Guid(sEntity.Edo_ContractingParty.Identifier);
		}
		#endregion Overrides

		#region Auxilliary methods

		private void LoadStoreEntity(FinancialStatement sEntity)
		{
			if (this.IsNotNewEntity(sEntity))
			{
				sEntity.Edo_ContractingPartyReference.Load();
			}
		}
		#endregion Auxilliary methods
	}
}
