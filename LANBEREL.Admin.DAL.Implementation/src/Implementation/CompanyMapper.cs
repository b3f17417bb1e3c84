/*
 * Converts companies between the business ICompany form and the LINQ to SQL Company row, including
 * the company's address, its user links with per-department restrictions, classifier codes and
 * flag bits. MapBusinesToStorage first copies the plain fields, then creates, updates or deletes
 * the address row, then reconciles CompanyUser rows against the business user list. Inserts and
 * deletes are only queued on the mapper's DataContext, so nothing reaches the database until that
 * context submits. Both MapStorageToBusines overloads share one routine that reads the same data
 * back, building users through a UserMapper on the same context.
 */
using System;
using System.Linq;
using LANBEREL.Admin.DAL.Constants;
using LANBEREL.Admin.DAL.Entities;
using LANBEREL.Admin.DAL.Implementation.Content.DataContext;
using LANBEREL.Infrastructure.DAL.Entities.Company;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Admin.DAL.Implementation
{
    class CompanyMapper : LinqToSqlMapper<ICompany, Company, AdminDataContext>
    {
        public CompanyMapper(AdminDataContext context)
            : base(context)
        { }

        public override void MapBusinesToStorage(ICompany bEntity, Company sEntity)
        {
            sEntity.CompanyFullName = bEntity.CompanyFullName;
            sEntity.FirstName = bEntity.FirstName;
            sEntity.MiddleName = bEntity.MiddleName;
            sEntity.LastName = bEntity.LastName;            
            sEntity.CompanyShortName = bEntity.CompanyShortName;
            sEntity.CompanyNameComment = bEntity.Comment;
            // The Guid is stored as its default string form and parsed back with new Guid when
            // read.
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.Inn = bEntity.InnString;
            sEntity.SetFlags(CompanyFlags.IsArchive, bEntity.IsArchive);
            sEntity.Ogrn = bEntity.OgrnString;
            // Stored as the enum's int value; reading casts it back without checking that it is a
            // defined member.
            sEntity.TaxpayerType = (int)bEntity.TaxpayerType;
            sEntity.CanAutoExchangeMail = bEntity.CanAutoExchangeMail;
            // A null certificate leaves the stored thumbprint as it was rather than clearing it.
            if (bEntity.CeoCertificate != null)
            {
                sEntity.CeoThumbprint = bEntity.CeoCertificate.Thumbprint;
            }
            
            sEntity.PhoneNumber = bEntity.PhoneNumber;
            if (bEntity.Address != null)
            {
                    // No address row yet: build one from the business values, queue it for insert
                    // and link it to the company.
                    if (sEntity.CompanyAddress == null)
                    {
                        var address = new Address
                        {
                            Postcode = bEntity.Address.Postcode,
                            RegionCode = bEntity.Address.RegionCode,
                            Region = bEntity.Address.Region,
                            City = bEntity.Address.City,
                            Locality = bEntity.Address.Locality,
                            Street = bEntity.Address.Street,
                            House = bEntity.Address.House,
                            Housing = bEntity.Address.Housing,
                            Office = bEntity.Address.Office
                        };
                        DataContext.Addresses.InsertOnSubmit(address);
                        sEntity.CompanyAddress = address;
                    }
                    else
                    {
                        // The existing row is updated in place, so its identity and the company
                        // link are kept.
                        sEntity.CompanyAddress.Postcode = bEntity.Address.Postcode;
                        sEntity.CompanyAddress.RegionCode = bEntity.Address.RegionCode;
                        sEntity.CompanyAddress.Region = bEntity.Address.Region;
                        sEntity.CompanyAddress.City = bEntity.Address.City;
                        sEntity.CompanyAddress.Locality = bEntity.Address.Locality;
                        sEntity.CompanyAddress.Street = bEntity.Address.Street;
                        sEntity.CompanyAddress.House = bEntity.Address.House;
                        sEntity.CompanyAddress.Housing = bEntity.Address.Housing;
                        sEntity.CompanyAddress.Office = bEntity.Address.Office;
                    }
            }
            else
            {
                // The business side has no address: the row is unlinked from the company first and
                // then queued for delete.
                if (sEntity.CompanyAddress != null)
                {
                    Address address = sEntity.CompanyAddress;
                    sEntity.CompanyAddress = null;
                    DataContext.Addresses.DeleteOnSubmit(address);
                }
            }

            // ToArray runs the query once, so rows inserted in the loop below are not in this
            // array and lookups only see links that existed before mapping.
            var sUsers = DataContext.CompanyUsers.Where(x => x.CompanyID == sEntity.ID).ToArray();
            // Stored links whose user identifier text matches no business user's
            // Identifier.ToString() are queued for delete; matching is exact string equality.
            CompanyUser[] userDeleted = sUsers.Where(s => !bEntity.Users.Any(b => s.User.Identifier == b.User.Identifier.ToString())).ToArray();
            DataContext.CompanyUsers.DeleteAllOnSubmit(userDeleted);
            foreach (var bUser in bEntity.Users)
            {
                // If storage holds several links for the same user, only the first one is updated.
                var sUser = sUsers.FirstOrDefault(s => s.User.Identifier == bUser.User.Identifier.ToString());
                if (sUser == null)
                {
                    sUser = new CompanyUser()
                    {
                        CompanyID = sEntity.ID,
                        UserID = DataContext.Users.First(u => u.Identifier == bUser.User.Identifier.ToString()).ID
                    };
                    DataContext.CompanyUsers.InsertOnSubmit(sUser);                    
                }
                sUser.IsReadOnly = bUser.IsReadOnly;

                // A CompanyUserDisabledDepartment row marks a department as unavailable. True with
                // a row deletes the row, and false without a row adds one. Other combinations, and
                // departments missing from the dictionary, are left unchanged.
                foreach (var departmentAvailability in bUser.DepartmentsAvailability)
                {
                    //ищем строчку
                    var disabledDepartment = sUser.CompanyUserDisabledDepartments.FirstOrDefault(d => d.ModuleType == (Byte)departmentAvailability.Key);
                    if (departmentAvailability.Value && disabledDepartment != null)
                    {
                        //строчку раньше добавили, удаляем, т.к. флаг выставлен
                        DataContext.CompanyUserDisabledDepartments.DeleteOnSubmit(disabledDepartment);
                    }
                    if (!departmentAvailability.Value && disabledDepartment == null)
                    {
                        sUser.CompanyUserDisabledDepartments.Add(new CompanyUserDisabledDepartment() { ModuleType = (Byte)departmentAvailability.Key });
                    }
                }
            }

            // Codes is read without a null check, so it must be set on the business entity.
            sEntity.OKVED = bEntity.Codes.OKVED;
            sEntity.OKTMO = bEntity.Codes.OKTMO;
            sEntity.OKATO = bEntity.Codes.OKATO;
            sEntity.OKOPF2 = bEntity.Codes.OKOPF2;
            sEntity.OKOPF5 = bEntity.Codes.OKOPF5;
            sEntity.OKFS = bEntity.Codes.OKFS;
            sEntity.OKOGU = bEntity.Codes.OKOGU;
            sEntity.OKDP = bEntity.Codes.OKDP;

            // Two flags encode the mode. Representative sets only IsRepresentative, Represented
            // sets only IsRepresented, and any other mode clears both.
            sEntity.SetFlags(CompanyFlags.IsRepresentative, bEntity.RepresentativeMode == RepresentativeModeEnum.Representative);
            sEntity.SetFlags(CompanyFlags.IsRepresented, bEntity.RepresentativeMode == RepresentativeModeEnum.Represented);

            sEntity.SetFlags(CompanyFlags.AnalysisAvaible, bEntity.AnalysisAvaible);
        }

        public override void MapStorageToBusines(Company sEntity, ICompany bEntity)
        {
            SharedMapStorageToBusines(sEntity, bEntity);
        }

        public override ICompany MapStorageToBusines(Company sEntity)
        {
            // Only this overload passes CeoThumbprint to the constructor. The shared routine never
            // touches the certificate, so the overload that fills an existing entity leaves it
            // unchanged.
            ICompany bEntity = new CompanyEntity(sEntity.CeoThumbprint);
            SharedMapStorageToBusines(sEntity, bEntity);
            return bEntity;
        }

        private void SharedMapStorageToBusines(Company sEntity, ICompany bEntity)
        {
            bEntity.CompanyFullName = sEntity.CompanyFullName;
            bEntity.FirstName = sEntity.FirstName;
            bEntity.MiddleName = sEntity.MiddleName;
            bEntity.LastName = sEntity.LastName;
            bEntity.CompanyShortName = sEntity.CompanyShortName;
            bEntity.Comment = sEntity.CompanyNameComment;
            // new Guid throws if the stored text is null or not a valid Guid format.
            bEntity.Identifier = new Guid(sEntity.Identifier);
            bEntity.InnString = sEntity.Inn;
            bEntity.IsArchive = sEntity.GetFlags(CompanyFlags.IsArchive);
            bEntity.OgrnString = sEntity.Ogrn;
            bEntity.TaxpayerType = (TaxpayerTypeEnum)sEntity.TaxpayerType;
            bEntity.PhoneNumber = sEntity.PhoneNumber;
            bEntity.CanAutoExchangeMail = sEntity.CanAutoExchangeMail;

            // A missing row yields an empty Address, not null. Mapping that entity back to storage
            // therefore takes the non-null branch and creates an address row.
            bEntity.Address = sEntity.CompanyAddress != null ? new LANBEREL.Infrastructure.DAL.Entities.Address()
            {
                Postcode = sEntity.CompanyAddress.Postcode,
                RegionCode = sEntity.CompanyAddress.RegionCode,
                Region = sEntity.CompanyAddress.Region,
                City = sEntity.CompanyAddress.City,
                Locality = sEntity.CompanyAddress.Locality,
                Street = sEntity.CompanyAddress.Street,
                House = sEntity.CompanyAddress.House,
                Housing = sEntity.CompanyAddress.Housing,
                Office = sEntity.CompanyAddress.Office
            } : new LANBEREL.Infrastructure.DAL.Entities.Address();

            // Uses this mapper's DataContext, so user rows come from the same context.
            var userMapper = new UserMapper(DataContext);

            // Users already on the business entity but without a stored link are kept; only stored
            // links are added or refreshed.
            foreach (var sUser in DataContext.CompanyUsers.Where(x => x.CompanyID == sEntity.ID))
            {
                var bUser = bEntity.Users.FirstOrDefault(bu => bu.User.Identifier.ToString() == sUser.User.Identifier);
                if (bUser == null)
                {
                    bUser = bEntity.AddUser(userMapper.MapStorageToBusines(sUser.User), sUser.IsReadOnly);
                }
                bUser.IsReadOnly = sUser.IsReadOnly;

                // Every department in ALL_DEPARTMENTS gets an entry. It is false if a disabled row
                // with its byte code exists and true otherwise, so the dictionary covers all
                // departments even when storage has no rows.
                foreach (var department in ModuleConstants.ALL_DEPARTMENTS)
                {
                    bUser.DepartmentsAvailability[department] = !sUser.CompanyUserDisabledDepartments.Any(d => d.ModuleType == (Byte)department);
                }
            }

            bEntity.Codes = new CodesCompany()
            {
                OKVED = sEntity.OKVED,
                OKTMO = sEntity.OKTMO,
                OKATO = sEntity.OKATO,
                OKOPF2 = sEntity.OKOPF2,
                OKOPF5 = sEntity.OKOPF5,
                OKFS = sEntity.OKFS,
                OKOGU = sEntity.OKOGU,
                OKDP = sEntity.OKDP
            };

            // If both bits are set, Represented wins because it is checked last. If neither is set,
            // RepresentativeMode keeps its existing or default value.
            if (sEntity.GetFlags(CompanyFlags.IsRepresentative))
            {
                bEntity.RepresentativeMode = RepresentativeModeEnum.Representative;
            }

            if (sEntity.GetFlags(CompanyFlags.IsRepresented))
            {
                bEntity.RepresentativeMode = RepresentativeModeEnum.Represented;
            }

            bEntity.AnalysisAvaible = sEntity.GetFlags(CompanyFlags.AnalysisAvaible);
        }
    }
}
