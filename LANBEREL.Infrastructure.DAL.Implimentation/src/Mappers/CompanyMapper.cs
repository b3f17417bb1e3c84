/*
 * Translates companies between the business ICompany model and the stored Company row paired with
 * the row of the company that represents it. Writing copies scalar fields, keeps the two address
 * rows and the group link in step with the business object and, only when the business object
 * marks them as changed, merges bank requisites and appends new certificate history records
 * through the injected child mappers. Reading fills either a new proxy or a given object through
 * one shared routine, maps the representative one level deep and hands bank requisites and
 * certificate history to the proxy as delegates. Inserts and deletes are queued on the data
 * context and take effect only when it is submitted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities.Company;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;
using Address = LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext.Address;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Mappers
{
    class CompanyMapper : LinqToSqlMapper<ICompany, CompanyWithRepresentative, InfrastructureDataContext>
    {
        // Дополнительные мапперы
        private readonly CompanyGroupMapper _companyGroupMapper;
        private readonly IRepositoryMapper<IBankRequisites, BankRequisite> _bankRequisitesMapper;
        /// <summary>
        /// Holds the whole BankRequisites table as an unmaterialized sequence, covering every
        /// company's requisites. Each FirstOrDefault over it enumerates the table again and filters
        /// in memory rather than running a filtered query.
        /// </summary>
        private readonly IEnumerable<BankRequisite> _bankRequisitesStore;
        private readonly IRepositoryMapper<ICompanyCertificatesHistoryRecord, CompanyCertificatesHistory> _certificatesHistoryMapper;

        public CompanyMapper(IRepositoryMapper<IBankRequisites, BankRequisite> bankRequisitesMapper, IRepositoryMapper<ICompanyCertificatesHistoryRecord, CompanyCertificatesHistory> certificatesHistoryMapper,  Func<InfrastructureDataContext> getContextFunc, CompanyGroupMapper companyGroupMapper) : base(getContextFunc)
        {
            _companyGroupMapper = companyGroupMapper;
            _bankRequisitesMapper = bankRequisitesMapper;
            _bankRequisitesStore = DataContext.BankRequisites.AsEnumerable();
            _certificatesHistoryMapper = certificatesHistoryMapper;
        }

        #region Methods

        /// <summary>
        /// Writes only sEntity.Company, which must already exist. The Representative row is never
        /// written; the link to the representing company is kept only as the
        /// RepresentedByIdentifier string.
        /// </summary>
        public override void MapBusinesToStorage(ICompany bEntity, CompanyWithRepresentative sEntity)
        {
            sEntity.Company.CompanyFullName = bEntity.CompanyFullName;
            sEntity.Company.FirstName = bEntity.FirstName;
            sEntity.Company.MiddleName = bEntity.MiddleName;
            sEntity.Company.LastName = bEntity.LastName;
            sEntity.Company.CompanyShortName = bEntity.CompanyShortName;
            sEntity.Company.CompanyNameComment = bEntity.Comment;
            // Identifier is stored as the Guid's default string form (lowercase hex with hyphens).
            // The requisite and history matches below compare against this same form.
            sEntity.Company.Identifier = bEntity.Identifier.ToString();
            sEntity.Company.Inn = bEntity.InnString;
            sEntity.Company.SetFlags(CompanyFlags.IsArchive, bEntity.IsArchive);
            sEntity.Company.Ogrn = bEntity.OgrnString;
            sEntity.Company.TaxpayerType = (int)bEntity.TaxpayerType;
            sEntity.Company.CanAutoExchangeMail = bEntity.CanAutoExchangeMail;
            sEntity.Company.Snils = bEntity.Snils;

            // The thumbprint is overwritten only when a certificate is present, so clearing the
            // certificate leaves the stored thumbprint in place.
            if (bEntity.CeoCertificate.IsNotNull())
            {
                sEntity.Company.CeoThumbprint = bEntity.CeoCertificateThumbprint;
            }

            sEntity.Company.PhoneNumber = bEntity.PhoneNumber;

            // Адреса сопоставляем каждый в свое свойство
            if (bEntity.Address != null)
            {
                // A missing row is created and queued for insert. An existing row is updated in
                // place, so its key is kept. A null business address detaches the row and queues
                // it for deletion. RealAddress and Address2 follow the same pattern.
                if (sEntity.Company.Address1 == null)
                {
                    var address1 = new Address();
                    MapAddressToStore(address1, bEntity.Address);
                    DataContext.Addresses.InsertOnSubmit(address1);
                    sEntity.Company.Address1 = address1;
                }
                else
                {
                    MapAddressToStore(sEntity.Company.Address1, bEntity.Address);
                }
            }
            else if (sEntity.Company.Address1 != null)
            {
                var addressToDelete = sEntity.Company.Address1;
                // The reference is cleared before DeleteOnSubmit, so the company no longer points
                // at the row queued for deletion.
                sEntity.Company.Address1 = null;
                DataContext.Addresses.DeleteOnSubmit(addressToDelete);
            }

            if (bEntity.RealAddress != null)
            {
                if (sEntity.Company.Address2 == null)
                {
                    var address2 = new Address();
                    MapAddressToStore(address2, bEntity.RealAddress);
                    DataContext.Addresses.InsertOnSubmit(address2);
                    sEntity.Company.Address2 = address2;
                }
                else
                {
                    MapAddressToStore(sEntity.Company.Address2, bEntity.RealAddress);
                }
            }
            else if (sEntity.Company.Address2 != null)
            {
                var addressToDelete = sEntity.Company.Address2;
                sEntity.Company.Address2 = null;
                DataContext.Addresses.DeleteOnSubmit(addressToDelete);
            }

            if (bEntity.CompanyGroup.IsNotNull())
            {
                // The group is found by identifier string. If no row matches, the company ends up
                // with no group instead of the call failing.
                var group =
                    DataContext.CompaniesGroups.FirstOrDefault(
                        g => bEntity.CompanyGroup.Identifier.ToString() == g.Identifier);
                sEntity.Company.CompaniesGroup = group;
            }
            else
            {
                sEntity.Company.CompaniesGroup = null;
            }

            // Сопоставляем реквизиты предприятия
            sEntity.Company.OKVED = bEntity.Codes.OKVED; // ОКВЭД
            sEntity.Company.OKTMO = bEntity.Codes.OKTMO; // ОКТМО
            sEntity.Company.OKATO = bEntity.Codes.OKATO; // ОКАТО
            sEntity.Company.OKOPF2 = bEntity.Codes.OKOPF2; // ОКОПФ2        
            sEntity.Company.OKOPF5 = bEntity.Codes.OKOPF5; // ОКОПФ5
            sEntity.Company.OKFS = bEntity.Codes.OKFS; // ОКФС
            sEntity.Company.OKOGU = bEntity.Codes.OKOGU; // ОКОГУ
            sEntity.Company.OKDP = bEntity.Codes.OKDP; // ОКДП
            sEntity.Company.SubordinationCode = bEntity.Codes.SubordinationCode; // Код подчиненности
            sEntity.Company.HeadOrgRegNumber = bEntity.Codes.HeadOrgRegNumber; // Рег. номер ФСС головной ПБОЮЛ/ОПФ
            // Both flags come from one mode value, so a write sets at most one of them, and any
            // other mode clears both.
            sEntity.Company.SetFlags(CompanyFlags.IsRepresentative, bEntity.RepresentativeMode == Repository.Enums.RepresentativeModeEnum.Representative);
            sEntity.Company.SetFlags(CompanyFlags.IsRepresented, bEntity.RepresentativeMode == Repository.Enums.RepresentativeModeEnum.Represented);
            sEntity.Company.SetFlags(CompanyFlags.AnalysisAvaible, bEntity.AnalysisAvaible);
            sEntity.Company.SyncState = (int)bEntity.SyncState;
            sEntity.Company.SyncIdentifier = bEntity.SyncIdentifier;
            sEntity.Company.LastSyncDate = bEntity.LastSyncDate;
            sEntity.Company.IsAllowSync = bEntity.IsAllowSync;
            sEntity.Company.RepresentedByIdentifier = bEntity.RepresentedBy != null
                ? bEntity.RepresentedBy.Identifier.ToString()
                : null;
            sEntity.Company.Email = bEntity.Email;
            sEntity.Company.PribevioRegionName = bEntity.Codes.PribevioRegionName;
            sEntity.Company.HeadAccountantName = bEntity.HeadAccountantName;
            sEntity.Company.CeoPosition = bEntity.CeoPosition;
            sEntity.Company.CeoName = bEntity.CeoName;
            sEntity.Company.PfrRegNumber = bEntity.Codes.PfrRegNumber;
            sEntity.Company.MainKpp = bEntity.Codes.MainKpp;

            // Сопоставляем банковские реквизиты предприятия
            if (bEntity.IsBankRequisitesChanged)
            {

                // Each business requisite is matched by identifier string against stored
                // requisites of all companies. A match reassigns the business identifier from the
                // parsed stored string, which gives the same Guid. Without a match, a new row is
                // created and linked to this company through Company before the child mapper fills
                // it.
                foreach (var requesitesBusines in bEntity.BankRequisites)
                {
                    var routeId = requesitesBusines.Identifier.ToString();
                    var requesitesStore = _bankRequisitesStore.FirstOrDefault(r => r.Identifier == routeId);
                    if (requesitesStore != null)
                    {
                        requesitesBusines.Identifier = new Guid(requesitesStore.Identifier);
                    }
                    if (requesitesStore.IsNull())
                    {
                        requesitesStore = new BankRequisite { Company = sEntity.Company };
                    }
                    _bankRequisitesMapper.MapBusinesToStorage(requesitesBusines, requesitesStore);
                }

                // Удаляем банковские реквизиты которые есть в хранилище но отсутствуют в бизнес обьекте
                foreach (var sr in sEntity.Company.BankRequisites.Where(sr => !bEntity.BankRequisites.Any(br => sr.Identifier == br.Identifier.ToString())))
                {
                    // Stored requisites of this company whose identifier matches no business
                    // requisite are queued for deletion. An emptied business list therefore
                    // deletes all of them.
                    DataContext.BankRequisites.DeleteOnSubmit(sr);
                }

                // The flag is reset only after the merge and the deletions, so a later call with
                // no new changes skips this block.
                bEntity.IsBankRequisitesChanged = false;
            }

            // History is append-only here. Records already stored are neither updated nor removed,
            // and the flag is not reset, so later calls repeat the check without adding stored
            // records again.
            if (bEntity.IsCertificatesHistoryChanged)
            {
                // ToList evaluates the filter against the histories as stored before the loop.
                // Additions made inside the loop therefore do not change which records are
                // selected.
                foreach (var b in bEntity.CertificatesHistory.Where(b => !sEntity.Company.CompanyCertificatesHistories.Any(s => s.Identifier == b.Identifier.ToString())).ToList())
                {
                    var s = new CompanyCertificatesHistory() { Company = sEntity.Company };
                    _certificatesHistoryMapper.MapBusinesToStorage(b, s);
                    sEntity.Company.CompanyCertificatesHistories.Add(s);
                }
            }
        }

        /// <summary>
        /// Fills an existing object. Bank requisites and certificate history are not set, and
        /// fields the shared routine skips keep their previous values.
        /// </summary>
        public override void MapStorageToBusines(CompanyWithRepresentative sEntity, ICompany bEntity)
        {
            SharedMapStorageToBusines(sEntity, bEntity);
        }

        public override ICompany MapStorageToBusines(CompanyWithRepresentative sEntity)
        {
            // Bank requisites and certificate history are passed as delegates, so their queries
            // run only when the proxy invokes them. They capture sEntity and use this mapper's
            // DataContext at that later time.
            var naco = new ProxyCompanyEntity(sEntity.Company.CeoThumbprint, () => MapBankRequisitesStorageToBusines(sEntity), () => GetCertificatesHistoryFromStore(sEntity.Company));
            SharedMapStorageToBusines(sEntity, naco);
            return naco;
        }

        /// <summary>
        /// Expects sEntity.Company to be non-null with a parsable Identifier, because new Guid
        /// throws on a null or malformed string. Stored numbers are cast to enums without range
        /// checks.
        /// </summary>
        private void SharedMapStorageToBusines(CompanyWithRepresentative sEntity, ICompany bEntity)
        {
            bEntity.CompanyFullName = sEntity.Company.CompanyFullName;
            bEntity.FirstName = sEntity.Company.FirstName;
            bEntity.MiddleName = sEntity.Company.MiddleName;
            bEntity.LastName = sEntity.Company.LastName;
            bEntity.CompanyShortName = sEntity.Company.CompanyShortName; // Сокращенное наименование
            bEntity.Identifier = new Guid(sEntity.Company.Identifier); // Идентификатор
            bEntity.InnString = sEntity.Company.Inn; // ИНН
            bEntity.IsArchive = sEntity.Company.GetFlags(CompanyFlags.IsArchive);
            bEntity.OgrnString = sEntity.Company.Ogrn;
            bEntity.TaxpayerType = (Repository.Enums.TaxpayerTypeEnum)sEntity.Company.TaxpayerType;
            bEntity.PhoneNumber = sEntity.Company.PhoneNumber;
            bEntity.Comment = sEntity.Company.CompanyNameComment; // Комментарий
            bEntity.Email = sEntity.Company.Email;
            bEntity.CeoName = sEntity.Company.CeoName;
            bEntity.CeoPosition = sEntity.Company.CeoPosition;
            bEntity.HeadAccountantName = sEntity.Company.HeadAccountantName;
            bEntity.Snils = sEntity.Company.Snils;
            // Address is always a new object, filled only when Address1 exists. Writing back a
            // company read without Address1 therefore creates an Address1 row. RealAddress instead
            // mirrors whether Address2 exists.
            bEntity.Address = new Infrastructure.DAL.Entities.Address();
            if (sEntity.Company.Address1 != null)
            {
                MapAddressFromStore(sEntity.Company.Address1, bEntity.Address);
            }

            if (sEntity.Company.Address2 != null)
            {
                bEntity.RealAddress = new Infrastructure.DAL.Entities.Address();
                MapAddressFromStore(sEntity.Company.Address2, bEntity.RealAddress);
            }
            else
            {
                bEntity.RealAddress = null;
            }

            bEntity.Codes = new CodesCompany
            {
                OKVED = sEntity.Company.OKVED, OKTMO = sEntity.Company.OKTMO, OKATO = sEntity.Company.OKATO,
                OKOPF2 = sEntity.Company.OKOPF2, OKOPF5 = sEntity.Company.OKOPF5, OKFS = sEntity.Company.OKFS,
                OKOGU = sEntity.Company.OKOGU, OKDP = sEntity.Company.OKDP,
                SubordinationCode = sEntity.Company.SubordinationCode,
                HeadOrgRegNumber = sEntity.Company.HeadOrgRegNumber,
                PribevioRegionName = sEntity.Company.PribevioRegionName,
                PfrRegNumber = sEntity.Company.PfrRegNumber,
                MainKpp = sEntity.Company.MainKpp
            };
            bEntity.CanAutoExchangeMail = sEntity.Company.CanAutoExchangeMail;

            // If both flags are set, Represented wins because it is applied last. If neither is
            // set, the existing mode on the object is left unchanged.
            if (sEntity.Company.GetFlags(CompanyFlags.IsRepresentative))
            {
                bEntity.RepresentativeMode = Repository.Enums.RepresentativeModeEnum.Representative;
            }

            if (sEntity.Company.GetFlags(CompanyFlags.IsRepresented))
            {
                bEntity.RepresentativeMode = Repository.Enums.RepresentativeModeEnum.Represented;
            }

            bEntity.AnalysisAvaible = sEntity.Company.GetFlags(CompanyFlags.AnalysisAvaible);

            bEntity.SyncState = (SyncStates)sEntity.Company.SyncState;

            // An empty stored SyncIdentifier does not clear one already present on the business
            // object.
            if (!string.IsNullOrEmpty(sEntity.Company.SyncIdentifier))
            {
                bEntity.SyncIdentifier = sEntity.Company.SyncIdentifier;
            }
            
            bEntity.LastSyncDate = sEntity.Company.LastSyncDate;
            bEntity.IsAllowSync = sEntity.Company.IsAllowSync;
            // The representative goes through the proxy overload with Representative set to null,
            // so recursion stops after one level and its own RepresentedBy is null.
            bEntity.RepresentedBy = sEntity.Representative.IsNotNull()
                ? MapStorageToBusines(new CompanyWithRepresentative() { Company = sEntity.Representative, Representative = null })
                : null;

            // The group is assigned only when one is stored; otherwise an existing object keeps
            // its CompanyGroup, whereas the write side clears the link.
            if (sEntity.Company.CompaniesGroup.IsNotNull())
            {
                bEntity.CompanyGroup = _companyGroupMapper.MapStorageToBusines(sEntity.Company.CompaniesGroup);
            }
        }

        private List<Entities.IBankRequisites> MapBankRequisitesStorageToBusines(CompanyWithRepresentative sEntity)
        {
            var result = new List<Entities.IBankRequisites>();
            // Reloads the company by ID from the context, and First throws if no such row exists.
            // ToArray materializes the requisites before each is mapped.
            foreach (var r in DataContext.Companies.First(t => t.ID == sEntity.Company.ID).BankRequisites.ToArray())
            {
                result.Add(_bankRequisitesMapper.MapStorageToBusines(r));
            }
            return result;
        }

        private IEnumerable<ICompanyCertificatesHistoryRecord> GetCertificatesHistoryFromStore(Company sEntity)
        {
            // OfType drops nulls returned by the child mapper, and ToArray runs all the mapping
            // immediately instead of on every enumeration.
            return sEntity.CompanyCertificatesHistories.Select(s => this._certificatesHistoryMapper.MapStorageToBusines(s)).OfType<ICompanyCertificatesHistoryRecord>().ToArray();
        }

        #region Маппинг адреса

        /// <summary>
        /// Сопоставление объекта Address для записи в хранилище
        /// </summary>
        /// <param name="sAddress"> Заполняемый объект </param>
        /// <param name="bAddress"> Сопоставляемый объект </param>
        private void MapAddressToStore(Address sAddress, IAddress bAddress)
        {
            sAddress.Postcode = bAddress.Postcode;
            sAddress.RegionCode = bAddress.RegionCode;
            sAddress.Region = bAddress.Region;
            sAddress.City = bAddress.City;
            sAddress.Locality = bAddress.Locality;
            sAddress.Street = bAddress.Street;
            sAddress.House = bAddress.House;
            sAddress.Housing = bAddress.Housing;
            sAddress.Office = bAddress.Office;
        }

        /// <summary>
        /// Сопоставление объекта Address из хранилище
        /// </summary>
        /// <param name="sAddress"> Сопоставляемый объект </param>
        /// <param name="bAddress"> Заполняемый объект </param>
        private void MapAddressFromStore(Address sAddress, IAddress bAddress)
        {
            bAddress.Postcode = sAddress.Postcode;
            bAddress.RegionCode = sAddress.RegionCode;
            bAddress.Region = sAddress.Region;
            bAddress.City = sAddress.City;
            bAddress.Locality = sAddress.Locality;
            bAddress.Street = sAddress.Street;
            bAddress.House = sAddress.House;
            bAddress.Housing = sAddress.Housing;
            bAddress.Office = sAddress.Office;
        }

        #endregion

        #endregion
    }
}
