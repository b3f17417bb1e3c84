/*
 * Translates a stored worker row (OS_Worker) into a business IWorker and back, on top of
 * EntityAutoMapper. Plain fields go through two named AutoMapper profiles set up by the two Init
 * methods. Related objects (company, three addresses, division, post, birthplace, employment
 * contract, identity document) are handled by hand in the two Continue methods, and each one
 * except the company is passed to one of six injected child mappers. Reading loads each relation
 * explicitly before mapping it. Writing matches related rows in the shared data context by
 * identifier, then reuses them or creates new ones, and deletes some stored rows when the business
 * side is null.
 */
using System;
using System.Linq;

using AutoMapper;

using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.ImplementationDemo.EntityDataModel;
using LANBEREL.Repository.DAL;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.EntityFramework.Mappers;

namespace LANBEREL.OrgStructure.DAL.ImplementationDemo.Mappers
{
    /// <summary>
    /// Маппер объектов "Сотрудник"
    /// </summary>
    internal class WorkerMapper : EntityAutoMapper<IWorker, OS_Worker, OrgStructureDBEntities>
    {
        /// <summary>
        /// Маппер объектов "Адрес
        /// </summary>
        private IRepositoryMapper<IAddress, OS_Address> _addressMapper;
        /// <summary>
        /// Маппер объектов "Отдел"
        /// </summary>
        private IRepositoryMapper<IDivision, OS_Division> _divisionMapper;
        /// <summary>
        /// Маппер объектов "Документ"
        /// </summary>
        private IRepositoryMapper<IIdentityDocument, OS_IdentityDocument> _identityDocumentMapper;
        /// <summary>
        /// Маппер объектов "Должность"
        /// </summary>
        private IRepositoryMapper<IPost, OS_Post> _postMapper;
        /// <summary>
        /// Маппер объектов "Место рождения"
        /// </summary>
        private IRepositoryMapper<IBirthplace, OS_Birthplace> _birthplaceMapper;
        /// <summary>
        /// Маппер объектов "Трудовой контракт"
        /// </summary>
        private IRepositoryMapper<IEmploymentContract, OS_EmploymentContract> _employmentContractMapper;

        /// <summary>
        /// Takes the data context, which is passed on to the base class, and one child mapper per
        /// related type; the single address mapper serves all three address slots.
        /// </summary>
        public WorkerMapper(OrgStructureDBEntities context, 
                            IRepositoryMapper<IAddress, OS_Address> addressMapper,
                            IRepositoryMapper<IDivision, OS_Division> divisionMapper,
                            IRepositoryMapper<IPost, OS_Post> postMapper,
                            IRepositoryMapper<IIdentityDocument, OS_IdentityDocument> identityDocumentMapper,
                            IRepositoryMapper<IBirthplace, OS_Birthplace> birthplaceMapper,
                            IRepositoryMapper<IEmploymentContract, OS_EmploymentContract> employmentContractMapper)
            : base(context)
        {
            _addressMapper = addressMapper;
            _divisionMapper = divisionMapper;
            _identityDocumentMapper = identityDocumentMapper;
            _postMapper = postMapper;
            _birthplaceMapper = birthplaceMapper;
            _employmentContractMapper = employmentContractMapper;
        }

        #region Overrides of EntityAutoMapper<IWorker,OS_Worker,OrgStructureDBEntities>

        /// <summary>
        /// Fills the business worker's relations. Each relation is loaded explicitly through its
        /// EntityReference before it is read, so the navigation property is populated even if it
        /// was not fetched with the worker. When a relation comes back null, the business property
        /// is left unassigned rather than set to null.
        /// </summary>
        protected override void ContinueMapStorageToBusines(OS_Worker sEntity, IWorker bEntity)
        {
            //загрузка и маппинг организации
            sEntity.CompanyReference.Load();
            // Company is read without a null check, so a stored worker with no company makes this
            // line throw NullReferenceException.
            bEntity.RelatedCompanyIdentifier = sEntity.Company.Identifier;

            //загрузка и маппинг адрес регистрации
            sEntity.OS_Address1Reference.Load();
            if (sEntity.OS_Address1 != null)
            {
                // OS_Address1 holds the registration address, OS_Address2 the actual address and
                // OS_Address the arrival address; the write side below uses the same slots.
                bEntity.RegistrationAddress = _addressMapper.MapStorageToBusines(sEntity.OS_Address1);
            }

            //загрузка и маппинг фактического адреса
            sEntity.OS_Address2Reference.Load();
            if (sEntity.OS_Address2 != null)
            {
                bEntity.RealAddress = _addressMapper.MapStorageToBusines(sEntity.OS_Address2);
            }

            //загрузка и маппинг адрес прибытия
            sEntity.OS_AddressReference.Load();
            if (sEntity.OS_Address != null)
            {
                bEntity.ForeignAddress = _addressMapper.MapStorageToBusines(sEntity.OS_Address);
            }

            //загрузка и маппинг отдела
            sEntity.OS_DivisionReference.Load();
            if (sEntity.OS_Division != null)
            {
                bEntity.Division = _divisionMapper.MapStorageToBusines(sEntity.OS_Division);
            }

            //загрузка и маппинг должности
            sEntity.OS_PostReference.Load();
            if (sEntity.OS_Post != null)
            {
                bEntity.Post = _postMapper.MapStorageToBusines(sEntity.OS_Post);
            }

            //загрузка и маппинг места рождения
            sEntity.OS_BirthplaceReference.Load();
            if (sEntity.OS_Birthplace != null)
            {
                bEntity.Birthplace = _birthplaceMapper.MapStorageToBusines(sEntity.OS_Birthplace);
            }

            //загрузка и маппинг трудового контракта
            sEntity.OS_EmploymentContractReference.Load();
            if (sEntity.OS_EmploymentContract != null)
            {
                // The contract is loaded and mapped like the other relations here, even though on
                // write it is matched differently (see the contract branch below).
                bEntity.EmploymentContract = _employmentContractMapper.MapStorageToBusines(sEntity.OS_EmploymentContract);
            }

            //загрузка и маппинг документа удостоверяющего личность
            sEntity.OS_IdentityDocumentReference.Load();
            if (sEntity.OS_IdentityDocument != null)
            {
                bEntity.IdentityDocument = _identityDocumentMapper.MapStorageToBusines(sEntity.OS_IdentityDocument);
            }
        }

        /// <summary>
        /// Links the storage worker to the rows described by the business worker. The company is
        /// found with First, so a RelatedCompanyIdentifier with no matching Company row throws
        /// InvalidOperationException, and none of the later relations are touched. For addresses,
        /// division, post and document, a non-null business object is matched to a stored row by
        /// its identifier in string form. That row, or a new one, is attached, and the child mapper
        /// then copies the business fields into it.
        /// </summary>
        protected override void ContinueMapBusinesToStorage(IWorker bEntity, OS_Worker sEntity)
        {
            sEntity.Company = _dataContext.Company.First(c => c.Identifier == bEntity.RelatedCompanyIdentifier);

            //маппинг адрес фактического проживания 
            if (bEntity.RealAddress != null)
            {
                // Storage identifiers are strings, so the business identifier is converted with
                // ToString before it is compared in the query.
                string realAddressIdentifier = bEntity.RealAddress.Identifier.ToString();
                OS_Address temp = _dataContext.OS_Address.FirstOrDefault(p => p.Identifier == realAddressIdentifier);
                if (temp == null)
                {
                    // No stored address has this identifier, so a new row is attached; its
                    // contents come from the child mapper on the next step.
                    sEntity.OS_Address2 = new OS_Address();
                }
                else
                {
                    sEntity.OS_Address2 = temp;
                }
                // Runs for both a reused and a new row, so an existing address row is overwritten
                // with the business values.
                _addressMapper.MapBusinesToStorage(bEntity.RealAddress, sEntity.OS_Address2);
            }
            else
            {
                // A null actual address clears the link. For a worker that already exists, the old
                // address row is loaded and marked with DeleteObject, so saving removes it from
                // the database. A new worker has nothing stored yet, so the load and delete are
                // skipped.
                if (this.IsNotNewEntity(sEntity))
                {
                    //загрузка текущего значения
                    sEntity.OS_Address2Reference.Load();
                    if (sEntity.OS_Address2 != null)
                    {
                        _dataContext.DeleteObject(sEntity.OS_Address2);
                    }
                }
                // Cleared in both cases, so after this call a null business address always means a
                // null OS_Address2.
                sEntity.OS_Address2 = null;
            }

            //маппинг адрес регистрации 
            if (bEntity.RegistrationAddress != null)
            {
                // Same lookup, reuse-or-create and overwrite sequence as the actual address,
                // written to OS_Address1.
                string regAddressIdentifier = bEntity.RegistrationAddress.Identifier.ToString();
                OS_Address temp = _dataContext.OS_Address.FirstOrDefault(p => p.Identifier == regAddressIdentifier);
                if (temp == null)
                {
                    sEntity.OS_Address1 = new OS_Address();
                }
                else
                {
                    sEntity.OS_Address1 = temp;
                }
                _addressMapper.MapBusinesToStorage(bEntity.RegistrationAddress, sEntity.OS_Address1);
            }
            else
            {
                if (this.IsNotNewEntity(sEntity))
                {
                    //загрузка текущего значения
                    sEntity.OS_Address1Reference.Load();
                    if (sEntity.OS_Address1 != null)
                    {
                        // Registration address row removed on save when the business worker no
                        // longer has one.
                        _dataContext.DeleteObject(sEntity.OS_Address1);
                    }
                }
                sEntity.OS_Address1 = null;
            }

            //маппинг адреса прибытия
            if (bEntity.ForeignAddress != null)
            {
                // Same sequence again for the arrival address, written to OS_Address.
                string foreignAddressIdentifier = bEntity.ForeignAddress.Identifier.ToString();
                OS_Address temp = _dataContext.OS_Address.FirstOrDefault(p => p.Identifier == foreignAddressIdentifier);
                if (temp == null)
                {
                    sEntity.OS_Address = new OS_Address();
                }
                else
                {
                    sEntity.OS_Address = temp;
                }
                _addressMapper.MapBusinesToStorage(bEntity.ForeignAddress, sEntity.OS_Address);
            }
            else
            {
                if (this.IsNotNewEntity(sEntity))
                {
                    //загрузка текущего значения
                    sEntity.OS_AddressReference.Load();
                    if (sEntity.OS_Address != null)
                    {
                        _dataContext.DeleteObject(sEntity.OS_Address);
                    }
                }
                sEntity.OS_Address = null;
            }

            // маппинг отдела
            if (bEntity.Division != null)
            {
                // Division is looked up by identifier and reused or created, then overwritten by
                // the division mapper, as addresses are.
                string divisionIdentifier = bEntity.Division.Identifier.ToString();
                OS_Division temp = _dataContext.OS_Division.FirstOrDefault(p => p.Identifier == divisionIdentifier);
                if (temp == null)
                {
                    sEntity.OS_Division = new OS_Division();
                }
                else
                {
                    sEntity.OS_Division = temp;
                }
                _divisionMapper.MapBusinesToStorage(bEntity.Division, sEntity.OS_Division);
            }
            else
            {
                // Unlike addresses, a null division only unlinks the worker; the division row
                // itself is not deleted.
                sEntity.OS_Division = null;
            }

            // маппинг должность
            if (bEntity.Post != null)
            {
                // Posts are shared: a known post is reused and updated, an unknown one becomes a
                // new OS_Post.
                string postIdentifier = bEntity.Post.Identifier.ToString();
                OS_Post temp = _dataContext.OS_Post.FirstOrDefault(p => p.Identifier == postIdentifier);
                sEntity.OS_Post = temp ?? new OS_Post();
                _postMapper.MapBusinesToStorage(bEntity.Post, sEntity.OS_Post);
            }
            else
            {
                // As with division, a null post only unlinks the worker and leaves the post row in
                // place.
                sEntity.OS_Post = null;
            }

            // маппинг места рождения
            if (bEntity.Birthplace != null)
            {
                // This writes into the birthplace already linked to sEntity, or a new one, with no
                // lookup by identifier.
                if (this.IsNotNewEntity(sEntity))
                {
                    // Loading makes an existing worker's current birthplace visible, so the null
                    // check below reuses that row instead of attaching a second one.
                    sEntity.OS_BirthplaceReference.Load();
                }
                if (sEntity.OS_Birthplace == null)
                {
                    sEntity.OS_Birthplace = new OS_Birthplace();
                }
                _birthplaceMapper.MapBusinesToStorage(bEntity.Birthplace, sEntity.OS_Birthplace);
            }
            else
            {
                if (this.IsNotNewEntity(sEntity))
                {
                    //загрузка текущего значения
                    sEntity.OS_BirthplaceReference.Load();
                    if (sEntity.OS_Birthplace != null)
                    {
                        // Birthplace row removed on save when the business worker no longer has
                        // one.
                        _dataContext.DeleteObject(sEntity.OS_Birthplace);
                    }
                }
                sEntity.OS_Birthplace = null;
            }

           // маппинг трудового контракта
            if (bEntity.EmploymentContract != null)
            {
                // This writes into the contract already linked to sEntity, or a new one, with no
                // lookup by identifier.
                if (this.IsNotNewEntity(sEntity))
                {
                    // Load first for the same reason as the birthplace: an existing contract row
                    // is reused and overwritten rather than replaced.
                    sEntity.OS_EmploymentContractReference.Load();
                }
                if (sEntity.OS_EmploymentContract == null)
                {
                    sEntity.OS_EmploymentContract = new OS_EmploymentContract();
                }
                _employmentContractMapper.MapBusinesToStorage(bEntity.EmploymentContract, sEntity.OS_EmploymentContract);
            }
            else
            {
                if (this.IsNotNewEntity(sEntity))
                {
                    //загрузка текущего значения
                    sEntity.OS_EmploymentContractReference.Load();
                    if (sEntity.OS_EmploymentContract != null)
                    {
                        // Contract row removed on save when the business worker no longer has one.
                        _dataContext.DeleteObject(sEntity.OS_EmploymentContract);
                    }
                }
                sEntity.OS_EmploymentContract = null;
            }

            // маппинг документа
            if (bEntity.IdentityDocument != null)
            {
                string identityDocumentIdentifier = bEntity.IdentityDocument.Identifier.ToString();
                // The identity document goes back to the lookup-by-identifier sequence used for
                // addresses, not the reuse-the-linked-row approach of birthplace and contract.
                OS_IdentityDocument temp = _dataContext.OS_IdentityDocument.FirstOrDefault(p => p.Identifier == identityDocumentIdentifier);
                if (temp == null)
                {
                    sEntity.OS_IdentityDocument = new OS_IdentityDocument();
                }
                else
                {
                    sEntity.OS_IdentityDocument = temp;
                }
                _identityDocumentMapper.MapBusinesToStorage(bEntity.IdentityDocument, sEntity.OS_IdentityDocument);
            }
            else
            {
                // A cleared document is deleted for an existing worker, as addresses, birthplace
                // and contract are; division and post are the only relations just unlinked.
                if (this.IsNotNewEntity(sEntity))
                {
                    //загрузка текущего значения
                    sEntity.OS_IdentityDocumentReference.Load();
                    if (sEntity.OS_IdentityDocument != null)
                    {
                        _dataContext.DeleteObject(sEntity.OS_IdentityDocument);
                    }
                }
                sEntity.OS_IdentityDocument = null;
            }
        }

        /// <summary>
        /// Always returns a new WorkerEntity; sEntity is not read here.
        /// </summary>
        protected override IWorker CreateBusinesEntity(OS_Worker sEntity)
        {
            return new WorkerEntity();
        }

        protected override void InitStorageToBusinesAutoMapping()
        {
            // Registers the storage-to-business profile under the name OS:WorkerToBusiness. The
            // identifier is parsed from its stored string with new Guid, so it must be valid Guid
            // text, or the mapping throws. Gender, Status, WorkingConditions and WorkType are
            // nullable numbers read through .Value and cast to their enums, so each must be
            // non-null in storage; a stored Status of 1 becomes (Status)1. Relations are not part
            // of this map.
            AutoMapperProfiles.Add("OS:WorkerToBusiness", profile =>
            profile.CreateMap<OS_Worker, IWorker>()
                .ForMember(b => b.Identifier,
                           a => a.MapFrom(v => new Guid(v.Identifier)))
                .ForMember(b => b.Birthday,
                           a => a.MapFrom(v => v.Birthday))
                .ForMember(b => b.Citizenship,
                           a => a.MapFrom(v => v.Citizenship))
                .ForMember(b => b.FirstName,
                           a => a.MapFrom(v => v.FirstName))
                .ForMember(b => b.Gender,
                           a => a.MapFrom(v => (Gender)v.Gender.Value))
                .ForMember(b => b.INN,
                           a => a.MapFrom(v => v.INN))
                .ForMember(b => b.LastName,
                           a => a.MapFrom(v => v.LastName))
                .ForMember(b => b.NumberOfRecruitmentOrder,
                           a => a.MapFrom(v => v.NumberOfRecruitmentOrder))
                .ForMember(b => b.NumberOfTerminationOrder,
                           a => a.MapFrom(v => v.NumberOfTerminationOrder))
                .ForMember(b => b.OfficePhoneNumber,
                           a => a.MapFrom(v => v.OfficePhoneNumber))
                .ForMember(b => b.Patronymic,
                           a => a.MapFrom(v => v.Patronymic))
                .ForMember(b => b.PersonalPhoneNumber,
                           a => a.MapFrom(v => v.PersonalPhoneNumber))
                .ForMember(b => b.PersonnelNumber,
                            a => a.MapFrom(v => v.PersonnelNumber))
                .ForMember(b => b.RecruitmentDate,
                           a => a.MapFrom(v => v.RecruitmentDate))
                .ForMember(b => b.RegNumberForForeignPerson,
                           a => a.MapFrom(v => v.RegNumberForForeignPerson))
                .ForMember(b => b.ReqiusiteOfDocumentForStatusConfirm,
                           a => a.MapFrom(v => v.ReqiusiteOfDocumentForStatusConfirm))
                .ForMember(b => b.SNILS,
                           a => a.MapFrom(v => v.SNILS))
                .ForMember(b => b.Status,
                           a => a.MapFrom(v => (Status)v.Status.Value))
                .ForMember(b => b.TerminationDate,
                           a => a.MapFrom(v => v.TerminationDate))
                .ForMember(b => b.TerminationOrderDate,
                           a => a.MapFrom(v => v.TerminationOrderDate))
                .ForMember(b => b.WorkingConditions,
                           a => a.MapFrom(v => (WorkingConditions)v.WorkingConditions.Value))
                .ForMember(b => b.WorkType,
                           a => a.MapFrom(v => (WorkType)v.WorkType.Value))
                .IgnoreAllNonExisting()
                );
            // Validates the profile just registered, by the same name, so a configuration error
            // throws here during setup.
            Mapper.Configuration.AssertConfigurationIsValid("OS:WorkerToBusiness");
        }

        protected override void InitBusinesToStorageAutoMapping()
        {
            // Registers the reverse profile. Each enum is cast to long? to match the nullable
            // numeric columns, so an enum value of 2 is stored as 2, mirroring the casts in the
            // read profile. The eight navigation properties listed are ignored so AutoMapper does
            // not touch those links; ContinueMapBusinesToStorage sets them with its own lookups
            // and deletions.
            AutoMapperProfiles.Add("OS:WorkerToStorage", profile =>
            profile.CreateMap<IWorker, OS_Worker>()
                .ForMember(b => b.Identifier,
                            a => a.MapFrom(v => v.Identifier))
                .ForMember(b => b.Birthday,
                            a => a.MapFrom(v => v.Birthday))
                .ForMember(b => b.Citizenship,
                            a => a.MapFrom(v => v.Citizenship))
                .ForMember(b => b.FirstName,
                            a => a.MapFrom(v => v.FirstName))
                .ForMember(b => b.Gender,
                            a => a.MapFrom(v => (long?)v.Gender))
                .ForMember(b => b.INN,
                            a => a.MapFrom(v => v.INN))
                .ForMember(b => b.LastName,
                            a => a.MapFrom(v => v.LastName))
                .ForMember(b => b.NumberOfRecruitmentOrder,
                            a => a.MapFrom(v => v.NumberOfRecruitmentOrder))
                .ForMember(b => b.NumberOfTerminationOrder,
                            a => a.MapFrom(v => v.NumberOfTerminationOrder))
                .ForMember(b => b.OfficePhoneNumber,
                            a => a.MapFrom(v => v.OfficePhoneNumber))
                .ForMember(b => b.Patronymic,
                            a => a.MapFrom(v => v.Patronymic))
                .ForMember(b => b.PersonalPhoneNumber,
                            a => a.MapFrom(v => v.PersonalPhoneNumber))
                .ForMember(b => b.PersonnelNumber,
                            a => a.MapFrom(v => v.PersonnelNumber))
                .ForMember(b => b.RecruitmentDate,
                            a => a.MapFrom(v => v.RecruitmentDate))
                .ForMember(b => b.RegNumberForForeignPerson,
                            a => a.MapFrom(v => v.RegNumberForForeignPerson))
                .ForMember(b => b.ReqiusiteOfDocumentForStatusConfirm,
                            a => a.MapFrom(v => v.ReqiusiteOfDocumentForStatusConfirm))
                .ForMember(b => b.SNILS,
                            a => a.MapFrom(v => v.SNILS))
                .ForMember(b => b.Status,
                            a => a.MapFrom(v => (long?)v.Status))
                .ForMember(b => b.TerminationDate,
                            a => a.MapFrom(v => v.TerminationDate))
                .ForMember(b => b.TerminationOrderDate,
                            a => a.MapFrom(v => v.TerminationOrderDate))
                .ForMember(b => b.WorkingConditions,
                            a => a.MapFrom(v => (long?)v.WorkingConditions))
                .ForMember(b => b.WorkType,
                            a => a.MapFrom(v => (long?)v.WorkType))
                .Ignore(c => c.OS_Birthplace)
			    .Ignore(c => c.OS_Division)
			    .Ignore(c => c.OS_Address)
			    .Ignore(c => c.OS_Address1)
			    .Ignore(c => c.OS_Address2)
			    .Ignore(c => c.OS_EmploymentContract)
			    .Ignore(c => c.OS_IdentityDocument)
			    .Ignore(c => c.OS_Post)
			    .IgnoreAllNonExisting()
			    );
            // Same validation for the storage profile, using its own name.
            Mapper.Configuration.AssertConfigurationIsValid("OS:WorkerToStorage");
        }

        #endregion
    }
}
