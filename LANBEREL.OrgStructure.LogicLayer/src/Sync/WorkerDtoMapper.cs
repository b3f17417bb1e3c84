/*
 * Copies worker data both ways between the repository model IWorker and the sync-service
 * WorkerDto. MapFromDto writes DTO values into an existing worker. It turns int codes into enums,
 * the identifier text into a Guid, and post/division identifiers into objects through the lookup
 * functions passed to the constructor. Nested parts (birthplace, contract, identity document and
 * three addresses) are updated in place, created through the part builder, or cleared. GetDto goes
 * the other way, building a fresh DTO with enums as ints and related objects reduced to identifier
 * strings. Both directions share the private address helpers, so all three addresses are mapped
 * field for field the same way.
 */
using System;
using LANBEREL.OrgStructure.DAL.Builders;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.OrgStructure.LogicLayer.Sync
{
    /// <summary>
    /// Преобразователь между <see cref="IWorker"/> и <see cref="WorkerDto"/>
    /// </summary>
    internal class WorkerDtoMapper
    {
        /// <summary>
        /// Создатель модели работника
        /// </summary>
        private readonly IWorkerPartBuilder _workerPartBuilder;

        /// <summary>
        /// Функция получения подразделения для идентификатора
        /// </summary>
        private readonly Func<string, IDivision> _getDivisionFunc;

        /// <summary>
        /// Функция получения должности для идентификатора
        /// </summary>
        private readonly Func<string, IPost> _getPostFunc;

        /// <summary>
        /// Stores the collaborators without null checks. A null lookup function fails with
        /// NullReferenceException only when MapFromDto reaches a non-empty identifier. A null
        /// builder fails only when a missing nested part has to be created.
        /// </summary>
        public WorkerDtoMapper(IWorkerPartBuilder workerPartBuilder, Func<string, IDivision> getDivisionFunc, Func<string, IPost> getPostFunc)
        {
            _workerPartBuilder = workerPartBuilder;
            _getDivisionFunc = getDivisionFunc;
            _getPostFunc = getPostFunc;
        }

        /// <summary>
        /// Заполнить модель работника по объекту передачи данных
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="dto"></param>
        public void MapFromDto(IWorker worker, WorkerDto dto)
        {
            // Scalar fields are overwritten unconditionally, so a null or default value in the DTO
            // replaces whatever the worker held before.
            worker.Birthday = dto.Birthday;
            worker.FirstName = dto.FirstName;
            worker.Citizenship = dto.Citizenship;
            // The enum casts take the DTO's int as-is. C# does not validate such casts, so a code
            // with no matching member is stored as that raw number instead of being rejected.
            worker.Gender = (Gender)dto.Gender;
            // new Guid(string) throws on a null or malformed identifier. That aborts the mapping
            // after the fields above have already been written to the worker. GetDto produces text
            // in the matching format with Guid.ToString().
            worker.Identifier = new Guid(dto.Identifier);
            worker.INN = dto.INN;
            worker.LastName = dto.LastName;
            worker.NumberOfRecruitmentOrder = dto.NumberOfRecruitmentOrder;
            worker.NumberOfTerminationOrder = dto.NumberOfTerminationOrder;
            worker.OfficePhoneNumber = dto.OfficePhoneNumber;
            worker.Patronymic = dto.Patronymic;
            worker.PersonalPhoneNumber = dto.PersonalPhoneNumber;
            worker.PersonnelNumber = dto.PersonnelNumber;
            worker.RecruitmentDate = dto.RecruitmentDate;
            worker.RegNumberForForeignPerson = dto.RegNumberForForeignPerson;
            worker.ReqiusiteOfDocumentForStatusConfirm = dto.ReqiusiteOfDocumentForStatusConfirm;
            worker.SNILS = dto.SNILS;
            // Status, WorkingConditions and WorkType use the same unchecked int-to-enum cast.
            // GetDto turns them back with (int), so codes survive a round trip unchanged.
            worker.Status = (Status)dto.Status;
            worker.TerminationDate = dto.TerminationDate;
            worker.TerminationOrderDate = dto.TerminationOrderDate;
            worker.WorkingConditions = (WorkingConditions)dto.WorkingConditions;
            worker.WorkType = (WorkType)dto.WorkType;
            // Post is resolved only when an identifier is present, and a null or empty identifier
            // leaves the worker's current Post untouched rather than clearing it. The lookup
            // result is assigned directly, so a function returning null for an unknown identifier
            // sets Post to null.
            if (!string.IsNullOrEmpty(dto.PostIdentifier))
            {
                worker.Post = _getPostFunc(dto.PostIdentifier);
            }

            // Same rule as for Post: an empty DivisionIdentifier keeps the existing division, and
            // only a non-empty one goes through the lookup function.
            if (!string.IsNullOrEmpty(dto.DivisionIdentifier))
            {
                worker.Division = _getDivisionFunc(dto.DivisionIdentifier);
            }

            // Every nested part follows one pattern: a null DTO part clears it on the worker, an
            // existing entity is reused, and a missing one is created by the builder with a fresh
            // Guid. For example, a worker whose Birthplace has identifier X keeps X after this
            // call, while City, Country, District and Region are overwritten.
            if (dto.Birthplace != null)
            {
                if (worker.Birthplace == null)
                {
                    worker.Birthplace = _workerPartBuilder.GetBirthplaceEntity();
                    // The DTO carries no birthplace identifier, so one is generated here. Later
                    // calls keep it because the entity is reused instead of rebuilt.
                    worker.Birthplace.Identifier = Guid.NewGuid();
                }
                worker.Birthplace.City = dto.Birthplace.City;
                worker.Birthplace.Country = dto.Birthplace.Country;
                worker.Birthplace.District = dto.Birthplace.District;
                worker.Birthplace.Region = dto.Birthplace.Region;
            }
            else
            {
                worker.Birthplace = null;
            }

            // Contract type and probation period arrive as ints and are cast to the repository
            // enums, mirroring the (int) casts in GetDto.
            if (dto.EmploymentContract != null)
            {
                if (worker.EmploymentContract == null)
                {
                    worker.EmploymentContract = _workerPartBuilder.GetIEmploymentContractEntity();
                    worker.EmploymentContract.Identifier = Guid.NewGuid();
                }
                worker.EmploymentContract.ContractDate = dto.EmploymentContract.ContractDate;
                worker.EmploymentContract.ContractNumber = dto.EmploymentContract.ContractNumber;
                worker.EmploymentContract.ContractType = (ContractType)dto.EmploymentContract.ContractType;
                worker.EmploymentContract.ProbationPeriod = (ProbationPeriod)dto.EmploymentContract.ProbationPeriod;
            }
            else
            {
                worker.EmploymentContract = null;
            }

            // When the DTO has a foreign address it is updated or created; when it has none, the
            // worker's foreign address is removed.
            if (dto.ForeignAddress != null)
            {
                if (worker.ForeignAddress == null)
                {
                    // The foreign address is always built with the Foreign type.
                    // MapAddressFromDto then overwrites AddressType with the value from the DTO,
                    // so the stored type ends up being whatever the DTO carries.
                    worker.ForeignAddress = _workerPartBuilder.GetAddressEntity(LANBEREL.Repository.Enums.AddressType.Foreign);
                    worker.ForeignAddress.Identifier = Guid.NewGuid();
                }
                // The shared helper copies every address field, AddressType included, into the
                // reused or newly built entity.
                MapAddressFromDto(worker.ForeignAddress, dto.ForeignAddress);
            }
            else
            {
                worker.ForeignAddress = null;
            }

            // Identity document fields, including DocumentType, are copied without conversion.
            if (dto.IdentityDocument != null)
            {
                if (worker.IdentityDocument == null)
                {
                    worker.IdentityDocument = _workerPartBuilder.GetIIdentityDocumentEntity();
                    worker.IdentityDocument.Identifier = Guid.NewGuid();
                }
                worker.IdentityDocument.DocumentType = dto.IdentityDocument.DocumentType;
                worker.IdentityDocument.GivenOutCode = dto.IdentityDocument.GivenOutCode;
                worker.IdentityDocument.GivenOutDepartmentName = dto.IdentityDocument.GivenOutDepartmentName;
                worker.IdentityDocument.ReceiptDate = dto.IdentityDocument.ReceiptDate;
                worker.IdentityDocument.SerialNumber = dto.IdentityDocument.SerialNumber;
                worker.IdentityDocument.SeriesPart1 = dto.IdentityDocument.SeriesPart1;
                worker.IdentityDocument.SeriesPart2 = dto.IdentityDocument.SeriesPart2;
            }
            else
            {
                worker.IdentityDocument = null;
            }

            if (dto.RealAddress != null)
            {
                if (worker.RealAddress == null)
                {
                    // The real address is built with the DTO's own type, converted between the
                    // service and repository AddressType enums by numeric value. MapAddressFromDto
                    // then writes that same type again.
                    worker.RealAddress = _workerPartBuilder.GetAddressEntity((LANBEREL.Repository.Enums.AddressType)dto.RealAddress.AddressType);
                    worker.RealAddress.Identifier = Guid.NewGuid();
                }
                MapAddressFromDto(worker.RealAddress, dto.RealAddress);
            }
            else
            {
                worker.RealAddress = null;
            }
            // The registration address follows the same create-or-reuse rule as the real address,
            // with its type taken from the DTO.
            if (dto.RegistrationAddress != null)
            {
                if (worker.RegistrationAddress == null)
                {
                    worker.RegistrationAddress = _workerPartBuilder.GetAddressEntity((LANBEREL.Repository.Enums.AddressType)dto.RegistrationAddress.AddressType);
                    worker.RegistrationAddress.Identifier = Guid.NewGuid();
                }
                MapAddressFromDto(worker.RegistrationAddress, dto.RegistrationAddress);
            }
            else
            {
                worker.RegistrationAddress = null;
            }
        }

        /// <summary>
        /// Получить объект передачи данных о работнике по модели работника
        /// </summary>
        /// <param name="worker"></param>
        /// <returns></returns>
        public WorkerDto GetDto(IWorker worker)
        {
            // Builds a new DTO on each call and only reads the worker. Null nested parts become
            // null, Post and Division become their Identifier text, and enums become ints. The
            // worker Identifier string produced here is therefore one that new Guid(...) in
            // MapFromDto can parse back.
            return new WorkerDto
                {
                    Birthday = worker.Birthday,
                    Birthplace = worker.Birthplace == null
                                     ? null
                                     : new BirthplaceDto
                                         {
                                             City = worker.Birthplace.City,
                                             Country = worker.Birthplace.Country,
                                             District = worker.Birthplace.District,
                                             Region = worker.Birthplace.Region
                                         },
                    Citizenship = worker.Citizenship,
                    DivisionIdentifier = worker.Division == null ? null : worker.Division.Identifier.ToString(),
                    EmploymentContract = worker.EmploymentContract == null
                                             ? null
                                             : new EmploymentContractDto
                                                 {
                                                     ContractDate = worker.EmploymentContract.ContractDate,
                                                     ContractNumber = worker.EmploymentContract.ContractNumber,
                                                     ContractType = (int)worker.EmploymentContract.ContractType,
                                                     ProbationPeriod = (int)worker.EmploymentContract.ProbationPeriod
                                                 },
                    FirstName = worker.FirstName,
                    ForeignAddress = MapAddressToDto(worker.ForeignAddress),
                    Gender = (int)worker.Gender,
                    Identifier = worker.Identifier.ToString(),
                    IdentityDocument = worker.IdentityDocument == null
                                           ? null
                                           : new IdentityDocumentDto
                                               {
                                                   DocumentType = worker.IdentityDocument.DocumentType,
                                                   GivenOutCode = worker.IdentityDocument.GivenOutCode,
                                                   GivenOutDepartmentName = worker.IdentityDocument.GivenOutDepartmentName,
                                                   ReceiptDate = worker.IdentityDocument.ReceiptDate,
                                                   SerialNumber = worker.IdentityDocument.SerialNumber,
                                                   SeriesPart1 = worker.IdentityDocument.SeriesPart1,
                                                   SeriesPart2 = worker.IdentityDocument.SeriesPart2
                                               },
                    INN = worker.INN,
                    LastName = worker.LastName,
                    NumberOfRecruitmentOrder = worker.NumberOfRecruitmentOrder,
                    NumberOfTerminationOrder = worker.NumberOfTerminationOrder,
                    OfficePhoneNumber = worker.OfficePhoneNumber,
                    Patronymic = worker.Patronymic,
                    PersonalPhoneNumber = worker.PersonalPhoneNumber,
                    PersonnelNumber = worker.PersonnelNumber,
                    PostIdentifier = worker.Post == null ? null : worker.Post.Identifier.ToString(),
                    RealAddress = MapAddressToDto(worker.RealAddress),
                    RecruitmentDate = worker.RecruitmentDate,
                    RegistrationAddress = MapAddressToDto(worker.RegistrationAddress),
                    RegNumberForForeignPerson = worker.RegNumberForForeignPerson,
                    ReqiusiteOfDocumentForStatusConfirm = worker.ReqiusiteOfDocumentForStatusConfirm,
                    SNILS = worker.SNILS,
                    Status = (int)worker.Status,
                    TerminationDate = worker.TerminationDate,
                    TerminationOrderDate = worker.TerminationOrderDate,
                    WorkingConditions = (int)worker.WorkingConditions,
                    WorkType = (int)worker.WorkType
                };
        }

        /// <summary>
        /// Сопоставить модель трандействия адреса по его DTO
        /// </summary>
        /// <param name="address"></param>
        /// <param name="dto"></param>
        private void MapAddressFromDto(IAddress address, AddressDto dto)
        {
            // AddressType is converted from the service enum to the repository enum by underlying
            // number. Both enums must therefore keep matching numeric values for types to map
            // correctly in either direction.
            address.AddressType = (LANBEREL.Repository.Enums.AddressType)dto.AddressType;
            address.Apartment = dto.Apartment;
            address.City = dto.City;
            address.Country = dto.Country;
            address.District = dto.District;
            address.ForeignAddress = dto.ForeignAddress;
            address.House = dto.House;
            address.Housing = dto.Housing;
            address.InhabitedLocality = dto.InhabitedLocality;
            address.KladrCode = dto.KladrCode;
            address.Postcode = dto.Postcode;
            address.Region = dto.Region;
            address.Street = dto.Street;
        }

        /// <summary>
        /// Сопоставить моделе адреса DTO
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        private AddressDto MapAddressToDto(IAddress address)
        {
            // Returns null for a missing address so GetDto can assign the result directly.
            // Otherwise each field mirrors MapAddressFromDto, with AddressType cast back to the
            // service enum by numeric value.
            return address == null
                       ? null
                       : new AddressDto
                           {
                               AddressType = (LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.AddressType)address.AddressType,
                               Apartment = address.Apartment,
                               City = address.City,
                               Country = address.Country,
                               District = address.District,
                               ForeignAddress = address.ForeignAddress,
                               House = address.House,
                               Housing = address.Housing,
                               InhabitedLocality = address.InhabitedLocality,
                               KladrCode = address.KladrCode,
                               Postcode = address.Postcode,
                               Region = address.Region,
                               Street = address.Street
                           };
        }

    }
}
