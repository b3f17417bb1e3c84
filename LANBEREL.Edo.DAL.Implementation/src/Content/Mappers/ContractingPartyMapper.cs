/*
 * Converts contracting-party records between the business model and LINQ to SQL storage rows, in
 * both directions. Nested pieces (addresses, legal info, group, representatives, phones and
 * licenses) go to injected child mappers. Writing to storage reconciles each child collection
 * against the business object by identifier string: it creates missing rows, updates matched ones
 * and queues unmatched ones for deletion on the shared data context, so nothing persists until
 * that context is submitted. Reading from storage copies scalars, rebuilds phones and
 * representatives as new lists, syncs routes in place and defers license loading through a
 * delegate.
 */
using System;
using System.Data.Linq;
using System.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.DAL.Implementation.Content.Mappers
{
	/// <summary>
	/// DataContext comes from the base constructor; child rows are removed by queuing deletes on
	/// its tables, not just by dropping them from entity sets.
	/// </summary>
	internal class ContractingPartyMapper : LinqToSqlMapper<IContractingParty, Edo_ContractingParty, EdoDataContext>
	{
		/// <summary>
		/// Each child mapper only copies fields for one nested table; this class decides whether
		/// that row is created, reused or deleted.
		/// </summary>
		protected readonly IRepositoryMapper<IAddress, Edo_Address> _addressMapper;
		protected readonly IRepositoryMapper<ILegalInfo, Edo_LegalInfo> _legalInfoMapper;
		protected readonly IRepositoryMapper<IContractorGroup, Edo_Contractors_Group> _groupMapper;
		protected readonly IRepositoryMapper<IRepresentative, Edo_Contractors_Representative> _representativeMapper;
		protected readonly IRepositoryMapper<IPhoneNumberWithNote, Edo_Contractors_PhoneNumber> _phoneMapper;
		protected readonly IRepositoryMapper<IContractorLicense, Edo_Contractors_License> _licenseMapper;

		public ContractingPartyMapper(IRepositoryMapper<IAddress, Edo_Address> addressMapper,
			IRepositoryMapper<ILegalInfo, Edo_LegalInfo> legalInfoMapper,
			IRepositoryMapper<IContractorGroup, Edo_Contractors_Group> groupMapper,
			IRepositoryMapper<IRepresentative, Edo_Contractors_Representative> representativeMapper,
			IRepositoryMapper<IPhoneNumberWithNote, Edo_Contractors_PhoneNumber> phoneMapper,
			IRepositoryMapper<IContractorLicense, Edo_Contractors_License> licenseMapper,
			EdoDataContext context)
			: base(context)
		{
			_addressMapper = addressMapper;
			_legalInfoMapper = legalInfoMapper;
			_groupMapper = groupMapper;
			_representativeMapper = representativeMapper;
			_phoneMapper = phoneMapper;
			_licenseMapper = licenseMapper;
		}

		/// <summary>
		/// Identifiers are stored as Guid strings, so every match below compares a business Guid's
		/// ToString() with a stored string, and both directions rely on that default format.
		/// </summary>
		public override void MapBusinesToStorage(IContractingParty bEntity, Edo_ContractingParty sEntity)
		{
			sEntity.Identifier = bEntity.Identifier.ToString();
			sEntity.Archived = bEntity.Archived;
			sEntity.Email = bEntity.Email;
			sEntity.AbonentIdentifire = bEntity.AbonentIdentifier;
			sEntity.Site = bEntity.Site;
			sEntity.IsImporter = bEntity.IsImporter;
			sEntity.IsProvider = bEntity.IsProvider;

			// The juridical address uses Edo_Address and the real address uses Edo_Address1; a
			// null business address queues its own row for deletion and detaches it, leaving the
			// other address untouched.
			if(bEntity.JuridicalAddress != null)
			{
				if(sEntity.Edo_Address.IsNull())
					sEntity.Edo_Address = new Edo_Address();
				_addressMapper.MapBusinesToStorage(bEntity.JuridicalAddress, sEntity.Edo_Address);
			}
			else
			{
				if(sEntity.Edo_Address != null)
				{
					DataContext.Edo_Addresses.DeleteOnSubmit(sEntity.Edo_Address);
					sEntity.Edo_Address = null;
				}
			}

			if(bEntity.RealAddress != null)
			{
				if(sEntity.Edo_Address1.IsNull())
					sEntity.Edo_Address1 = new Edo_Address();
				_addressMapper.MapBusinesToStorage(bEntity.RealAddress, sEntity.Edo_Address1);
			}
			else
			{
				if(sEntity.Edo_Address1 != null)
				{
					DataContext.Edo_Addresses.DeleteOnSubmit(sEntity.Edo_Address1);
					sEntity.Edo_Address1 = null;
				}
			}

			// Unlike the addresses, there is no null branch here: a missing legal-info row is
			// created and the mapper is called even if bEntity.LegalInfo is null.
			if(sEntity.Edo_LegalInfo.IsNull())
				sEntity.Edo_LegalInfo = new Edo_LegalInfo();
			_legalInfoMapper.MapBusinesToStorage(bEntity.LegalInfo, sEntity.Edo_LegalInfo);

			if(sEntity.ContractingPartyRoutes == null)
				sEntity.ContractingPartyRoutes = new EntitySet<ContractingPartyRoute>();

			// Routes are keyed by connection identifier; a new route looks up its Connection with
			// First, which throws if no Connection row has that identifier.
			foreach(var route in bEntity.Routes)
			{
				var connectionIdentifier = route.ConnectionIdentifier.ToString();
				var sRoute = sEntity.ContractingPartyRoutes.FirstOrDefault(sr => sr.Connection.Identifier == connectionIdentifier);
				if(sRoute == null)
				{
					sRoute = new ContractingPartyRoute
										{
											Connection = DataContext.Connections.First(c => c.Identifier == connectionIdentifier),
											Edo_ContractingParty = sEntity
										};
					sEntity.ContractingPartyRoutes.Add(sRoute);
				}
				sRoute.State = (int)route.State;
			}

			// Example: stored routes for connections A and B, business routes for A and C; the
			// loop updates A and adds C, and this selects B for deletion. ToArray takes the
			// snapshot before the deletions are queued.
			var routesToRemove = sEntity.ContractingPartyRoutes.Where(sr => !bEntity.Routes.Any(br => br.ConnectionIdentifier.ToString() == sr.Connection.Identifier)).ToArray();
			DataContext.ContractingPartyRoutes.DeleteAllOnSubmit(routesToRemove);

			// The group is matched across the whole group table, so several parties can share one
			// row; a null business group only unlinks it and deletes nothing.
			if (bEntity.ContractorGroup != null)
			{
				var sGroup = DataContext.Edo_Contractors_Groups.FirstOrDefault(p => p.Identifier == bEntity.ContractorGroup.Identifier.ToString());
				if(sGroup != null)
					sEntity.Edo_Contractors_Group = sGroup;
				else
					sEntity.Edo_Contractors_Group = new Edo_Contractors_Group();

				_groupMapper.MapBusinesToStorage(bEntity.ContractorGroup, sEntity.Edo_Contractors_Group);
			}
			else
			{
				sEntity.Edo_Contractors_Group = null;
			}

			// Representatives are looked up by identifier across the whole table; only newly
			// created rows are added to this party's set, and a null business list queues all of
			// the party's current representatives for deletion.
			if (bEntity.Representatives != null)
			{
				if (sEntity.Edo_Contractors_Representatives == null)
					sEntity.Edo_Contractors_Representatives = new EntitySet<Edo_Contractors_Representative>();

				foreach (var representative in bEntity.Representatives)
				{
					var sRepresenatative = DataContext.Edo_Contractors_Representatives.FirstOrDefault(r => r.Identifier == representative.Identifier.ToString());
					if(sRepresenatative != null)
					{
						_representativeMapper.MapBusinesToStorage(representative, sRepresenatative);
					}
					else
					{
						sRepresenatative = new Edo_Contractors_Representative();
						_representativeMapper.MapBusinesToStorage(representative, sRepresenatative);
						sEntity.Edo_Contractors_Representatives.Add(sRepresenatative);
					}
				}

				// The query is deferred and is evaluated when DeleteAllOnSubmit enumerates it,
				// after the loop above has added any new rows.
				var representativesToRemove = sEntity.Edo_Contractors_Representatives.Where(r => !bEntity.Representatives.Any(br => br.Identifier.ToString() == r.Identifier));
				DataContext.Edo_Contractors_Representatives.DeleteAllOnSubmit(representativesToRemove);
			}
			else
			{
				if (sEntity.Edo_Contractors_Representatives != null)
					DataContext.Edo_Contractors_Representatives.DeleteAllOnSubmit(sEntity.Edo_Contractors_Representatives);

				sEntity.Edo_Contractors_Representatives = null;
			}

			// Phones follow the same create, update and delete pattern as representatives, keyed
			// by identifier string.
			if(bEntity.PhoneNumbers != null)
			{
				if (sEntity.Edo_Contractors_PhoneNumbers == null)
					sEntity.Edo_Contractors_PhoneNumbers = new EntitySet<Edo_Contractors_PhoneNumber>();

				foreach(var phoneNumber in bEntity.PhoneNumbers)
				{
					var phone = DataContext.Edo_Contractors_PhoneNumbers.FirstOrDefault(r => r.Identifier == phoneNumber.Identifier.ToString());
					if (phone != null)
					{
						_phoneMapper.MapBusinesToStorage(phoneNumber, phone);
					}
					else
					{
						// Here the new row joins the set before mapping, while representatives are
						// mapped first; either way it ends up attached to this party.
						phone = new Edo_Contractors_PhoneNumber();
						sEntity.Edo_Contractors_PhoneNumbers.Add(phone);
						_phoneMapper.MapBusinesToStorage(phoneNumber, phone);
					}
				}

				var phoneNumbersToRemove = sEntity.Edo_Contractors_PhoneNumbers.Where(p => !bEntity.PhoneNumbers.Any(bp => bp.Identifier.ToString() == p.Identifier));
				DataContext.Edo_Contractors_PhoneNumbers.DeleteAllOnSubmit(phoneNumbersToRemove);
			}
			else
			{
				DataContext.Edo_Contractors_PhoneNumbers.DeleteAllOnSubmit(sEntity.Edo_Contractors_PhoneNumbers);
				sEntity.Edo_Contractors_PhoneNumbers = null;
			}

			// Licenses are reconciled only when the business object reports a change, so an
			// unchanged license list is left as stored.
			if (bEntity.IsLicensesChanged)
			{
				// deleting licenses which was deleted
				var licensesWhichWasDeleted = sEntity.Edo_Contractors_Licenses.Where(s => !bEntity.Licenses.Any(x => x.Identifier.ToString() == s.Identifier));
				DataContext.Edo_Contractors_Licenses.DeleteAllOnSubmit(licensesWhichWasDeleted);

				// new licenses which was added to object
				var newLicenses = bEntity.Licenses.Where(s => !sEntity.Edo_Contractors_Licenses.Any(x => x.Identifier == s.Identifier.ToString()));
				foreach (var license in newLicenses)
				{
					var newLicense = new Edo_Contractors_License();

					// Assigning the parent through the LINQ to SQL association attaches the
					// license to this party's license set without an explicit Add.
					newLicense.Edo_ContractingParty = sEntity;
					_licenseMapper.MapBusinesToStorage(license, newLicense);
				}

				// licenses to edit
				var licensesToEdit = bEntity.Licenses.Except(newLicenses);
				// Every license left here is expected to have a stored row; First throws if none
				// has a matching identifier.
				foreach (var license in licensesToEdit)
				{
					var licenseToEdit = sEntity.Edo_Contractors_Licenses.First(s => s.Identifier == license.Identifier.ToString());
					_licenseMapper.MapBusinesToStorage(license, licenseToEdit);
				}
			}
		}

		/// <summary>
		/// Fills an existing business object; new Guid throws a FormatException if the stored
		/// identifier string is not a Guid.
		/// </summary>
		public override void MapStorageToBusines(Edo_ContractingParty sEntity, IContractingParty bEntity)
		{
			bEntity.Identifier = new Guid(sEntity.Identifier);
			bEntity.Archived = sEntity.Archived;
			bEntity.AbonentIdentifier = sEntity.AbonentIdentifire;
			bEntity.Email = sEntity.Email;
			bEntity.Site = sEntity.Site;
			bEntity.IsImporter = sEntity.IsImporter;
			bEntity.IsProvider = sEntity.IsProvider;

			bEntity.JuridicalAddress = sEntity.Edo_Address.IsNotNull()
				? _addressMapper.MapStorageToBusines(sEntity.Edo_Address)
				: null;

			bEntity.RealAddress = sEntity.Edo_Address1.IsNotNull()
				? _addressMapper.MapStorageToBusines(sEntity.Edo_Address1)
				: null;

			// With no legal-info row, bEntity.LegalInfo keeps whatever value it already had.
			if (sEntity.Edo_LegalInfo.IsNotNull())
				bEntity.LegalInfo = _legalInfoMapper.MapStorageToBusines(sEntity.Edo_LegalInfo);

			// Routes are synced in place through AddRoute and RemoveRoute instead of being
			// replaced. For example, stored A and B against business A and C update A, add B and
			// remove C.
			if (sEntity.ContractingPartyRoutes != null)
			{
				foreach (var sRoute in sEntity.ContractingPartyRoutes)
				{
					var bRoute = bEntity.Routes.FirstOrDefault(br => br.ConnectionIdentifier.ToString() == sRoute.Connection.Identifier);
					if (bRoute == null)
						bEntity.AddRoute(new Guid(sRoute.Connection.Identifier), (ContractorRouteState) sRoute.State);
					else
						bRoute.State = (ContractorRouteState) sRoute.State;
				}

				// ToArray is needed because RemoveRoute changes bEntity.Routes, which must not
				// change while it is being enumerated.
				var routesToRemove = bEntity.Routes.Where(br => !sEntity.ContractingPartyRoutes.Any(sr => sr.Connection.Identifier == br.ConnectionIdentifier.ToString())).ToArray();
				foreach(var routeToRemove in routesToRemove)
				{
					bEntity.RemoveRoute(routeToRemove.ConnectionIdentifier);
				}
			}

			// Phones and representatives are replaced with fresh lists on every call, so earlier
			// entries never survive, unlike routes.
			bEntity.PhoneNumbers = new System.Collections.Generic.List<IPhoneNumberWithNote>();
			if(sEntity.Edo_Contractors_PhoneNumbers != null)
			{
				foreach(var phoneNumber in sEntity.Edo_Contractors_PhoneNumbers)
				{
					var phone = _phoneMapper.MapStorageToBusines(phoneNumber);
					bEntity.PhoneNumbers.Add(phone);
				}
			}

			// With no group row, the existing ContractorGroup value is left unchanged rather than
			// cleared.
			if(sEntity.Edo_Contractors_Group != null)
				bEntity.ContractorGroup = _groupMapper.MapStorageToBusines(sEntity.Edo_Contractors_Group);

			bEntity.Representatives = new System.Collections.Generic.List<IRepresentative>();
			if(sEntity.Edo_Contractors_Representatives != null)
			{
				foreach(var representitive in sEntity.Edo_Contractors_Representatives)
				{
					var representative = _representativeMapper.MapStorageToBusines(representitive);
					bEntity.Representatives.Add(representative);
				}
			}
		}

		/// <summary>
		/// Licenses are not mapped here. The delegate given to ContractingPartyEntity reads and
		/// maps the license rows only when it is invoked, and each call builds a new array.
		/// </summary>
		public override IContractingParty MapStorageToBusines(Edo_ContractingParty sEntity)
		{
			var result = new ContractingPartyEntity(() => 
				sEntity.Edo_Contractors_Licenses.Select(l => _licenseMapper.MapStorageToBusines(l)).ToArray());

			MapStorageToBusines(sEntity, result);

			return result;
		}
	}
}
