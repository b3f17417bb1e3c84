/*
 * Copies a counterparty's legal details between ILegalInfo and the Edo_LegalInfo row, where the
 * bank requisites are flat nullable columns of that row. On writing, a null Requisites clears all
 * requisite columns. On reading, a RequisitesEntity is created only if at least one of those
 * columns holds non-blank text. Requisites saved with all-blank values therefore do not come back
 * as a requisites object.
 */
using System;
using LANBEREL.Edo.DAL.Entities;
using Microsoft.Practices.ServiceLocation;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Repository.DAL;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.DAL.Implementation.Content.Mappers
{
	/// <summary>
	/// Unlike the document mapper, it takes a data context instance rather than a factory.
	/// </summary>
	internal class LegalInfoMapper : LinqToSqlMapper<ILegalInfo, Edo_LegalInfo, EdoDataContext>
	{
        public LegalInfoMapper(EdoDataContext context)
            : base(context)
        {
        }

        public override void MapBusinesToStorage(ILegalInfo bEntity, Edo_LegalInfo sEntity)
        {
            sEntity.FirstName = bEntity.FirstName;
            sEntity.Inn = bEntity.Inn;
            sEntity.Kpp = bEntity.Kpp;
            sEntity.LastName = bEntity.LastName;
            sEntity.MiddleName = bEntity.MiddleName;
            sEntity.Ogrn = bEntity.Ogrn;
            sEntity.OrganizationName = bEntity.OrganizationName;
            // The law type is stored as an int and cast back to LawType when read, without range
            // checks.
            sEntity.Type = (int)bEntity.PartyLawType;

            // With requisites present every column is overwritten, and a blank value is stored as
            // given.
            if (bEntity.Requisites.IsNotNull())
            {
                sEntity.Account = bEntity.Requisites.Account;
                sEntity.KorrAccount = bEntity.Requisites.KorrAccount;
                sEntity.BankName = bEntity.Requisites.BankName;
                sEntity.BIK = bEntity.Requisites.BIK;
                sEntity.OKPO = bEntity.Requisites.OKPO;
                sEntity.OKTMO = bEntity.Requisites.OKTMO;
                sEntity.OKVED = bEntity.Requisites.OKVED;
            }
            else
            {
                // Clearing every column here is what makes the read side see no requisites for
                // this row.
                sEntity.Account = null;
                sEntity.KorrAccount = null;
                sEntity.BankName = null;
                sEntity.BIK = null;
                sEntity.OKPO =null;
                sEntity.OKTMO = null;
                sEntity.OKVED = null;
            }
        }

        public override void MapStorageToBusines(Edo_LegalInfo sEntity, ILegalInfo bEntity)
        {
            bEntity.FirstName = sEntity.FirstName;
            bEntity.Inn = sEntity.Inn;
            bEntity.Kpp = sEntity.Kpp;
            bEntity.LastName = sEntity.LastName;
            bEntity.MiddleName = sEntity.MiddleName;
            bEntity.Ogrn = sEntity.Ogrn;
            bEntity.OrganizationName = sEntity.OrganizationName;
            bEntity.PartyLawType = (LawType)sEntity.Type;
            
            
            // Any one non-blank column is enough. Example: only BIK set yields a RequisitesEntity
            // holding that BIK, with the other columns copied as stored. When all columns are
            // blank, bEntity.Requisites is left as it was.
            if (!sEntity.Account.IsNullEmptyOrWhiteSpace() || !sEntity.KorrAccount.IsNullEmptyOrWhiteSpace() || 
                    !sEntity.BankName.IsNullEmptyOrWhiteSpace() || !sEntity.BIK.IsNullEmptyOrWhiteSpace() ||
                    !sEntity.BIK.IsNullEmptyOrWhiteSpace() || !sEntity.OKPO.IsNullEmptyOrWhiteSpace() ||
                    !sEntity.OKTMO.IsNullEmptyOrWhiteSpace() || !sEntity.OKVED.IsNullEmptyOrWhiteSpace())
            {
                bEntity.Requisites = new RequisitesEntity();
                bEntity.Requisites.Account = sEntity.Account;
                bEntity.Requisites.KorrAccount = sEntity.KorrAccount;
                bEntity.Requisites.BankName = sEntity.BankName;
                bEntity.Requisites.BIK = sEntity.BIK;
                bEntity.Requisites.OKPO = sEntity.OKPO;
                bEntity.Requisites.OKTMO = sEntity.OKTMO;
                bEntity.Requisites.OKVED = sEntity.OKVED;
            }
        }

        public override ILegalInfo MapStorageToBusines(Edo_LegalInfo sEntity)
        {
            // A fresh LegalInfoEntity is filled through the two-argument overload, so both read
            // paths share one mapping.
            var legalInfo = new LegalInfoEntity();
            MapStorageToBusines(sEntity, legalInfo);
            return legalInfo;
        }
	}
}
